/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
public delegate void EventCompletedEventHandler(object sender, EventCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
public delegate void NotifyUserCredentialsCompletedEventHandler(object sender, NotifyUserCredentialsCompletedEventArgs e);

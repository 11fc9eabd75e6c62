using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CommonOSA
{
    /// <summary>
    /// Base of the setting pages: builds one button per allowed value of a property.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Inline background of a selected button; the page script SelectedControl sets the same.
        /// </summary>
        public const string SELECTED_COLOR = "#ffcc00";
        public const string BLANK_IMAGE = "Images/blank.gif";

        protected JobSettableProp prop;

        public enum ControlType
        {
            Button,
            ImageButton
        }

        /// <summary>
        /// Adds, inside a div named by GetGroupName, a button per allowed value that IsLoopContinue
        /// does not skip. Its CommandArgument holds the value; the current value(s) get the selected
        /// background and their ClientID in hidden.
        /// </summary>
        public List<WebControl> CreateListButtons(Control targetForm, ControlType type, PropNameValue propName, string cssClass, HiddenField hidden)
        {
            List<WebControl> list = new List<WebControl>();
            string[] values = prop.GetPropList(propName.value) as string[];
            if (values == null)
            {
                return list;
            }
            List<string> current = prop.GetMultiPropValue(propName.value);

            targetForm.Controls.Add(new LiteralControl("<div id=\"" + GetGroupName(targetForm, propName) + "\">"));
            for (int i = 0; i < values.Length; i++)
            {
                if (IsLoopContinue(targetForm, values, propName, values[i]))
                {
                    continue;
                }
                IButtonControl button = (type == ControlType.Button) ? (IButtonControl)new Button() : new ImageButton();
                // ImageButton takes Text as its AlternateText.
                button.Text = prop.GetResourcePropVal(propName, values[i]);
                button.CommandArgument = values[i];
                WebControl control = (WebControl)button;
                control.ID = "id_" + propName.displyName.ToLower() + "_" + i;
                control.CssClass = cssClass;
                if (current != null && current.Contains(values[i]))
                {
                    control.Style["background-color"] = SELECTED_COLOR;
                    hidden.Value = control.ClientID;
                }

                CreateListButtonsBefore(targetForm, control, values, propName, values[i]);
                string onClick = CreateOnClientClick(targetForm, control, propName, values[i], hidden.ClientID).ToString();
                if (control is ImageButton)
                {
                    ((ImageButton)control).ImageUrl = BLANK_IMAGE;
                    ((ImageButton)control).OnClientClick = onClick;
                }
                else
                {
                    ((Button)control).OnClientClick = onClick;
                }
                targetForm.Controls.Add(control);
                CreateListButtonsAfter(targetForm, control, values, propName, values[i]);
                list.Add(control);
            }
            targetForm.Controls.Add(new LiteralControl("</div>"));
            return list;
        }

        protected virtual void CreateListButtonsBefore(Control targetFrom, WebControl targetControl, String[] targetList, PropNameValue propName, String propValue)
        {
        }

        protected virtual void CreateListButtonsAfter(Control targetFrom, WebControl targetControl, String[] targetList, PropNameValue propName, String propValue)
        {
        }

        /// <summary>
        /// True skips the value: no button is made for it.
        /// </summary>
        protected virtual bool IsLoopContinue(Control targetFrom, String[] targetList, PropNameValue propName, String propValue)
        {
            return false;
        }

        protected virtual StringBuilder CreateOnClientClick(Control targetFrom, WebControl targetControl, PropNameValue propName, string propValue, string hiddenName)
        {
            return new StringBuilder("return SelectedControl('" + targetControl.ID + "', '" + GetGroupName(targetFrom, propName) + "', '" + hiddenName + "');");
        }

        /// <summary>
        /// Id of the div holding one property's buttons, e.g. id_div_group_color_mode.
        /// </summary>
        protected string GetGroupName(Control targetFrom, PropNameValue propName)
        {
            return "id_div_group_" + propName.displyName.ToLower();
        }

        /// <summary>
        /// Marks a label showing a current setting.
        /// </summary>
        protected void SetControlCssClass(WebControl control)
        {
            control.CssClass = "setting_value";
        }
    }
}

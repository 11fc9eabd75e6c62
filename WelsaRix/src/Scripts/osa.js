// JSONP call to the device: the answer runs the callback named in the url
var pending = 0;
function CallDevice(url) {
    var s = document.createElement('script');
    s.src = url;
    pending++;
    document.getElementsByTagName('head')[0].appendChild(s);
}
// a callback's answer is in: posts the form back once all calls have answered
function Arrived() {
    if (--pending == 0) document.forms[0].submit();
}
// one choice per group: marks the button, keeps its id in the hidden field
function SelectedControl(id, group, hidden) {
    var b = document.getElementById(group).getElementsByTagName('input');
    for (var i = 0; i < b.length; i++) b[i].style.backgroundColor = '';
    document.getElementById(id).style.backgroundColor = '#ffcc00';
    document.getElementById(hidden).value = id;
    return false;
}
// image buttons show the blank image: their alternate text goes beside them unless the page put a label there
document.addEventListener('DOMContentLoaded', function () {
    var b = document.querySelectorAll('input[type=image]');
    for (var i = 0; i < b.length; i++) {
        if (b[i].nextSibling && b[i].nextSibling.nodeName == 'LABEL') continue;
        var l = document.createElement('label');
        l.htmlFor = b[i].id;
        l.appendChild(document.createTextNode(b[i].alt));
        b[i].parentNode.insertBefore(l, b[i].nextSibling);
    }
});
// the text of a device error key (as ExecuteJob answers it)
function ErrorText(key) {
    var x = new XMLHttpRequest();
    x.open('POST', 'GetResourcesString.aspx', false);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.send('key=' + encodeURIComponent(key) + '&code=' + encodeURIComponent(key));
    return x.responseText;
}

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

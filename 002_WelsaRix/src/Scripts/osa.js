var pending = 0;
function CallDevice(url) {
    var s = document.createElement('script');
    s.src = url;
    pending++;
    document.getElementsByTagName('head')[0].appendChild(s);
}
function Arrived() {
    if (--pending == 0) document.forms[0].submit();
}

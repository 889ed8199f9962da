// Messages and windows the pages call from their code-behind.
// messboxshow(url, text, flag): shows text, then opens url when one is given.
function messboxshow(url, text, flag) {
    alert(text);
    if (url) location.href = url;
}
// messboxok(text): shows a "done" message.
function messboxok(text) {
    alert(text);
}
// myOpen(url): opens the program's page (after sign-in the frame) in this window.
function myOpen(url) {
    location.href = url;
}
// upwinpop(title, html): (both HTML, encoded by the caller) a small notice box in the lower right corner of the page.
function upwinpop(title, html) {
    var show = function () {
        var d = document.createElement("div");
        d.id = "upwinpop";
        d.className = "pop";
        d.innerHTML = "<div class='popTitle'><a href='javascript:void(0)' style='float:right'"
            + " onclick=\"this.parentNode.parentNode.style.display='none'\">&times;</a></div><div class='popBody'></div>";
        d.firstChild.innerHTML += title;
        d.lastChild.innerHTML = html;
        document.body.appendChild(d);
    };
    if (document.body) show(); else window.onload = show;
}

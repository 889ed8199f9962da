// Column chart (ReportControl.Demo.ColumnChart): the rendered chart sets this_hight (the bar
// heights, 0-based) and bottomLinePosition, then calls Init(), which raises bars Box1..BoxN
// from the bottom line to their heights.
function Init() {
    for (var i = 0; i < this_hight.length; i++) {
        var box = document.getElementById('Box' + (i + 1));
        if (!box) continue;
        box.style.height = this_hight[i];
        box.style.top = bottomLinePosition - this_hight[i];
    }
}

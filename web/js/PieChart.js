// Pie chart (ReportControl.Demo.PieChart): the rendered chart calls Init() once, then
// moveup/movedown when the pointer enters or leaves a slice, ontxt on a slice's percentage and
// movereset on the chart's background. Slices cake1..N, percentages txt1..N, legend rows rec1..N.
function chartShow(el, on) { if (el && el.style) el.style.display = on ? '' : 'none'; }
function Init() {
    for (var i = 0; i < this_rotate.length; i++) {
        var c = document.getElementById('cake' + (i + 1));
        if (c) { c.style.rotation = this_rotate[i]; c.setAttribute('adj', this_adj[i] + ',0'); }
    }
}
function moveup(cake, top, txt, rec) {
    if (cake && cake.style) cake.style.top = (top - 10) + 'px';
    chartShow(txt, true); chartShow(rec, true);
}
function movedown(cake, top, txt, rec) {
    if (cake && cake.style) cake.style.top = top + 'px';
    chartShow(txt, false); chartShow(rec, false);
}
function ontxt(cake, top, txt, rec) { moveup(cake, top, txt, rec); }
function movereset(on) {
    if (on) return;
    for (var i = 1; document.getElementById('cake' + i); i++) {
        chartShow(document.getElementById('txt' + i), false);
        chartShow(document.getElementById('rec' + i), false);
    }
}

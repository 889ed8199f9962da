// Settings and staff pages: search, delete of ticked rows, tick all, staff picker.
function setUrl(k, v) {
    var q = location.search.replace(/^\?/, '').split('&'), r = [];
    for (var i = 0; i < q.length; i++) {
        var n = q[i].split('=')[0];
        if (q[i] && n != k && n != 'delid' && n != 'page' && n != 'type' && n != 'classid') r.push(q[i]);
    }
    r.push(k + '=' + encodeURIComponent(v));
    return location.pathname + '?' + r.join('&');
}
function setSearch(id) { location.href = setUrl('go', document.getElementById(id).value); }
function setTickAll(checked, id) {
    var c = document.getElementById(id).getElementsByTagName('input');
    for (var i = 0; i < c.length; i++) if (c[i].type == 'checkbox') c[i].checked = checked;
}
function setDel() {
    var ids = ',', c = document.getElementsByName('cbid');
    for (var i = 0; i < c.length; i++) if (c[i].checked) ids += c[i].value + ',';
    if (ids == ',') { alert('请选择要删除的记录'); return; }
    if (confirm('确定删除选中的记录?')) location.href = setUrl('delid', ids);
}
// Staff picker: hands the chosen id and name to the page that opened it.
function pickUser(id, name) {
    window.returnValue = id + ',' + name;
    if (window.opener && window.opener.setUser) window.opener.setUser(id, name);
    if (window.opener) window.close();
}

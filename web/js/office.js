// Office pages (notices, documents, knowledge, plans): list search, delete of ticked rows, staff picker.
if (!window.selectChecked) window.selectChecked = function (checked, id) {
    var c = document.getElementById(id).getElementsByTagName('input');
    for (var i = 0; i < c.length; i++) if (c[i].type == 'checkbox') c[i].checked = checked;
};
if (!window.getdisplay) window.getdisplay = function (id) {
    var o = document.getElementById(id);
    o.style.display = o.style.display == 'none' ? '' : 'none';
};
function officeUrl(k, v) {
    var q = location.search.replace(/^\?/, '').split('&'), r = [];
    for (var i = 0; i < q.length; i++) {
        var n = q[i].split('=')[0];
        if (q[i] && n != k && n != 'delid' && n != 'page') r.push(q[i]);
    }
    r.push(k + '=' + encodeURIComponent(v));
    return location.pathname + '?' + r.join('&');
}
function goSearch(id) { location.href = officeUrl('go', document.getElementById(id).value); }
function checkedIds(name) {
    var ids = ',', c = document.getElementsByName(name);
    for (var i = 0; i < c.length; i++) if (c[i].checked) ids += c[i].value + ',';
    return ids;
}
function delChecked() {
    var ids = checkedIds('cbid');
    if (ids == ',') { alert('请选择要删除的记录'); return; }
    if (confirm('确定删除选中的记录?')) location.href = officeUrl('delid', ids);
}
function setMan(field) {
    var ids = checkedIds('man');
    document.getElementById(field).value = ids == ',' ? '' : ids;
}
function tickMan(field) {
    var v = document.getElementById(field).value, c = document.getElementsByName('man');
    for (var i = 0; i < c.length; i++) c[i].checked = v.indexOf(',' + c[i].value + ',') != -1;
}

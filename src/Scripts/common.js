// Client functions that several pages use.

// Menu link: open the page named in the link's title in the listing frame.
function clkURL(a) {
    var f = (window.parent || window).document.getElementById('ifrmListing') || document.getElementById('ifrmListing');
    var url = a.getAttribute('title');
    if (f) f.src = url; else window.location.href = url;
}

// Password boxes: no quotes, angle brackets or spaces.
function RestrictChar() {
    var k = window.event ? window.event.keyCode : 0;
    return "'\"<> ".indexOf(String.fromCharCode(k)) < 0;
}

// Puts the MD5 hex of the typed passwords into the hidden fields that the server compares, and clears the boxes.
function EncryptedPassword1(rno) {
    var pairs = [['txtOldPSW', 'hidOldPsw'], ['txtNwPSW', 'hidNewPsw'], ['txtCfPSW', 'hidCfPsw']];
    for (var i = 0; i < pairs.length; i++) {
        var t = document.getElementById(pairs[i][0]), h = document.getElementById(pairs[i][1]);
        if (t && h) { h.value = t.value === '' ? '' : md5(t.value); t.value = ''; }
    }
    return true;
}

function Clear_Encrypt(rno) {
    var ids = ['txtOldPSW', 'txtNwPSW', 'txtCfPSW', 'hidOldPsw', 'hidNewPsw', 'hidCfPsw'];
    for (var i = 0; i < ids.length; i++) { var e = document.getElementById(ids[i]); if (e) e.value = ''; }
    return true;
}

// Fits the page to its frame.
function SetHeightWidth() {
    document.body.style.width = '100%';
}

// The alert of the window manager: writes the text into <div id="radalertText"> (the title into its title attribute), then
// calls callback if it is a function. Pages with a RadWindowManager or RadAjaxManager get the same function from it.
function radalert(text, w, h, title, cb, img) {
    var d = document.getElementById('radalertText');
    if (!d) { d = document.createElement('div'); d.id = 'radalertText'; d.setAttribute('role', 'alert'); document.body.appendChild(d); }
    d.textContent = text == null ? '' : String(text);
    d.title = title == null ? '' : String(title);
    if (typeof cb == 'function') setTimeout(function () { cb(); }, 0);
}

// Loads the page's grids again (every TreeGrid of the page).
function RefreshList() {
    if (typeof Grids == 'undefined') return;
    for (var k in Grids) if (Grids[k] && typeof Grids[k].reload == 'function') Grids[k].reload();
}

// Empties the form's text boxes, puts its lists back on their first item and loads the grids again.
// A page whose form needs more defines its own clkReset after this script.
function clkReset() {
    var f = document.forms[0], els = f ? f.elements : [];
    for (var i = 0; i < els.length; i++) {
        var e = els[i], t = (e.type || '').toLowerCase();
        if (t == 'text' || t == 'textarea' || t == 'password' || t == 'email') e.value = '';
        else if (t == 'checkbox') e.checked = false;
        else if (e.tagName == 'SELECT') e.selectedIndex = e.options.length ? 0 : -1;
    }
    RefreshList();
}

// Message after a save: shows it; ok 'false' leaves the form as it is, otherwise the grids are loaded again.
function Refresh(msg, ok) {
    radalert(msg, 330, 100, 'Message', null, null);
    if (ok !== 'false') RefreshList();
}

function clkMessage(msg) {
    radalert(msg, 330, 100, 'Message', null, null);
}

// Closes a dialog page: the list of the page that opened it is loaded again, and a window opened by script is closed.
function clkClose() {
    var p = window.opener || (window.parent !== window ? window.parent : null);
    try { if (p && typeof p.RefreshList == 'function') p.RefreshList(); } catch (e) { }
    if (window.opener) window.close();
}

// Posts params form-urlencoded to a web-service method that answers JSON rows and shows them as a table in the element divId.
function ShowServiceData(url, params, divId) {
    var body = [];
    for (var k in params) body.push(encodeURIComponent(k) + '=' + encodeURIComponent(params[k]));
    var xhr = new XMLHttpRequest();
    xhr.open('POST', url, true);
    xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    xhr.onreadystatechange = function () {
        if (xhr.readyState != 4) return;
        var text = xhr.responseText || '', m = /<string[^>]*>([\s\S]*)<\/string>/.exec(text), rows = [];
        if (m) { var t = document.createElement('textarea'); t.innerHTML = m[1]; text = t.value; }
        try { rows = JSON.parse(text || '[]'); if (rows && rows.d !== undefined) rows = JSON.parse(rows.d || '[]'); } catch (e) { rows = []; }
        var html = '<table>';
        for (var i = 0; i < rows.length; i++) {
            html += '<tr>';
            for (var c in rows[i]) html += '<td>' + String(rows[i][c]).replace(/&/g, '&amp;').replace(/</g, '&lt;') + '</td>';
            html += '</tr>';
        }
        document.getElementById(divId).innerHTML = xhr.status == 200 ? html + '</table>' : '';
    };
    xhr.send(body.join('&'));
}

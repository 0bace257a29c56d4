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

/* Stand-in for the TreeGrid client grid, written for this project (plain JS, no dependencies).
 *
 * var grid = TreeGrid(options, tagId);   // also works with "new"; the grid is kept in Grids[tagId]
 *   options.Data.Url    '<asmx url>/<Method>', POSTed as application/x-www-form-urlencoded
 *   options.Data.Params { name: value | function () { return value; } }   (functions are read at each load)
 *   options.Upload.Field  id (or name) of a hidden input that gets the grid's data after loading and after every
 *                         change, HTML-encoded (the pages read it with HttpUtility.HtmlDecode); optional
 *   options.Cols        optional [{ Name, Caption, Type: 'Bool' | 'Enum', CanEdit: 1, Enum, EnumKeys, Range: 1 }]: the columns
 *                       to show, in order
 * The service answers <string xmlns="TreeGrid">escaped grid XML</string> (or JSON {"d": "..."}, or the grid XML
 * itself): <Grid><Cfg/><Head><Header Col="Caption"/></Head><Cols><C Name= Type= CanEdit=/></Cols>
 *   <Body><B><I attr="..."><I .../></I></B></Body></Grid>
 * Columns: options.Cols, else <C> elements of the XML (skipping Visible="0"/Hidden="1"), else every attribute found
 * on the rows except Spanned/Def/CanEdit/Background and the helper ones named <another attribute> +
 * Class/Span/CanEdit/Cursor/ToolTip/RowSpan/Type/Format.
 * Captions come from a <Header> element when there is one. Rows are shown in a <table>, child rows after their
 * parent, indented. A cell is a check box (value 1/0) when its type is Bool (<col>Type on the row, else the column's
 * Type; a column named IsChecked is Bool unless told otherwise). Whether a cell can be edited is <col>CanEdit on
 * the row, else CanEdit on the row, else the column's CanEdit; when none is given, check boxes can be changed and
 * other cells are plain text (a text input only where that CanEdit is "1"). <col>Span="n" spans n columns.
 * A cell of type Enum whose column gives Enum and EnumKeys (names and keys, the first character is the separator, e.g.
 * '|Town Planning|Engineering' and '|1|2') is a choice list of the names whose values are the keys (with Range: 1 several
 * can be chosen, their keys joined with ';'); where it can't be edited it shows the chosen names.
 * grid.getXML()  -> '<Grid><Body><B><I .../></B></Body></Grid>' with the current (edited) values
 * grid.reload()  -> fetches and shows the data again
 * grid.render()  -> shows the grid's data again (after a page changed it in grid.doc) and writes it to the Upload field
 * Hooks, when defined: Grids.OnClick(grid, row, col) on a click in a cell (row is the row's <I> element: use
 * row.getAttribute(name)); Grids.OnLoaded(grid) after each load.
 */
(function (w) {
    var Grids = w.Grids = w.Grids || {};
    var HELPER = /^(.+?)(Class|Span|CanEdit|Cursor|ToolTip|RowSpan|Type|Format)$/;
    var ROW_KEYWORDS = /^(Spanned|Def|CanEdit|Background)$/;

    function attr(el, name) {
        return el && el.hasAttribute(name) ? el.getAttribute(name) : null;
    }

    function childElements(el, name) {
        var list = [];
        for (var n = el ? el.firstChild : null; n; n = n.nextSibling)
            if (n.nodeType === 1 && (!name || n.nodeName === name)) list.push(n);
        return list;
    }

    function escapeXml(s) {
        return String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
    }

    function parseXml(text) {
        var doc = new w.DOMParser().parseFromString(text, 'text/xml');
        if (!doc.documentElement || doc.getElementsByTagName('parsererror').length) return null;
        return doc;
    }

    // The grid XML out of the service's answer.
    function gridText(text) {
        text = (text || '').replace(/^\s+/, '');
        if (text.charAt(0) === '{') return JSON.parse(text).d || '';
        var doc = parseXml(text);
        if (doc && doc.documentElement.nodeName === 'string') return doc.documentElement.textContent;
        return text;
    }

    function allRows(doc) {
        var rows = [];
        function walk(el, depth) {
            childElements(el, 'I').forEach(function (i) {
                rows.push({ el: i, depth: depth });
                walk(i, depth + 1);
            });
        }
        childElements(doc.getElementsByTagName('Body')[0], 'B').forEach(function (b) { walk(b, 0); });
        return rows;
    }

    function columns(g, rows) {
        var cols = [], seen = {}, names = [];
        if (g.options.Cols) {
            g.options.Cols.forEach(function (c) { cols.push(c); });
            return cols;
        }
        var defs = [];
        ['LeftCols', 'Cols', 'RightCols'].forEach(function (n) {
            var el = g.doc.getElementsByTagName(n)[0];
            if (el) defs = defs.concat(childElements(el, 'C'));
        });
        if (defs.length) {
            defs.forEach(function (c) {
                if (attr(c, 'Visible') === '0' || attr(c, 'Hidden') === '1') return;
                cols.push({ Name: attr(c, 'Name'), Type: attr(c, 'Type'), CanEdit: attr(c, 'CanEdit') });
            });
            return cols;
        }
        rows.forEach(function (r) {
            for (var k = 0; k < r.el.attributes.length; k++) {
                var name = r.el.attributes[k].name;
                if (!seen[name]) { seen[name] = true; names.push(name); }
            }
        });
        names.forEach(function (name) {
            var m = HELPER.exec(name);
            if (!(m && seen[m[1]]) && !ROW_KEYWORDS.test(name)) cols.push({ Name: name });
        });
        return cols;
    }

    function caption(g, col) {
        if (col.Caption) return col.Caption;
        var header = g.doc.getElementsByTagName('Header')[0];
        var text = attr(header, col.Name);
        return text === null ? col.Name : text;
    }

    function cellType(row, col) {
        var t = attr(row, col.Name + 'Type');
        if (t === null) t = col.Type || (col.Name === 'IsChecked' ? 'Bool' : '');
        return t;
    }

    // [[name, key], ...] of an Enum column's lists.
    function enumList(col) {
        function split(s) { return s ? s.slice(1).split(s.charAt(0)) : []; }
        var keys = split(col.EnumKeys);
        return split(col.Enum).map(function (name, i) { return [name, keys[i]]; });
    }

    function canEdit(row, col, isBool) {
        var v = attr(row, col.Name + 'CanEdit');
        if (v === null) v = attr(row, 'CanEdit');
        if (v === null && col.CanEdit !== undefined && col.CanEdit !== null) v = String(col.CanEdit);
        if (v === null) v = isBool ? '1' : '0';
        return v === '1';
    }

    function render(g) {
        var host = w.document.getElementById(g.id);
        if (!host) return;
        var d = w.document, table = d.createElement('table'), thead = d.createElement('thead'),
            tbody = d.createElement('tbody'), tr = d.createElement('tr');
        var rows = allRows(g.doc), cols = columns(g, rows);
        table.className = 'TreeGrid';
        cols.forEach(function (c) {
            var th = d.createElement('th');
            th.textContent = caption(g, c);
            tr.appendChild(th);
        });
        thead.appendChild(tr);
        rows.forEach(function (r) {
            var row = r.el, tr = d.createElement('tr');
            for (var i = 0; i < cols.length; i++) {
                var col = cols[i], td = d.createElement('td'), value = attr(row, col.Name);
                var span = parseInt(attr(row, col.Name + 'Span'), 10);
                if (span > 1) { td.colSpan = span; i += span - 1; }
                if (attr(row, col.Name + 'Class')) td.className = attr(row, col.Name + 'Class');
                if (attr(row, col.Name + 'ToolTip')) td.title = attr(row, col.Name + 'ToolTip');
                if (!tr.firstChild && r.depth) td.style.paddingLeft = (r.depth * 1.5) + 'em';
                var isBool = cellType(row, col) === 'Bool', list = cellType(row, col) === 'Enum' && col.Enum ? enumList(col) : null;
                var chosen = (value || '').split(';');
                if (isBool) {
                    var cb = d.createElement('input');
                    cb.type = 'checkbox';
                    cb.checked = value === '1' || value === 'true';
                    cb.disabled = !canEdit(row, col, true);
                    cb.onchange = changer(g, row, col.Name, function (el) { return el.checked ? '1' : '0'; });
                    td.appendChild(cb);
                } else if (list && canEdit(row, col, false)) {
                    var sel = d.createElement('select');
                    sel.multiple = !!col.Range;
                    list.forEach(function (o) { sel.add(new Option(o[0], o[1], false, chosen.indexOf(o[1]) >= 0)); });
                    if (!sel.multiple) sel.value = chosen[0];
                    sel.onchange = changer(g, row, col.Name, function (el) {
                        return [].filter.call(el.options, function (o) { return o.selected; }).map(function (o) { return o.value; }).join(';');
                    });
                    td.appendChild(sel);
                } else if (list) {
                    td.textContent = list.filter(function (o) { return chosen.indexOf(o[1]) >= 0; }).map(function (o) { return o[0]; }).join('; ');
                } else if (canEdit(row, col, false)) {
                    var input = d.createElement('input');
                    input.type = 'text';
                    input.value = value === null ? '' : value;
                    input.oninput = input.onchange = changer(g, row, col.Name, function (el) { return el.value; });
                    td.appendChild(input);
                } else {
                    td.textContent = value === null ? '' : value;
                }
                td.onclick = clicker(g, row, col.Name);
                tr.appendChild(td);
            }
            tbody.appendChild(tr);
        });
        table.appendChild(thead);
        table.appendChild(tbody);
        host.innerHTML = '';
        host.appendChild(table);
    }

    function changer(g, row, name, read) {
        return function () {
            row.setAttribute(name, read(this));
            upload(g);
        };
    }

    function clicker(g, row, name) {
        return function () {
            if (typeof Grids.OnClick === 'function') Grids.OnClick(g, row, name);
        };
    }

    function upload(g) {
        var field = g.options.Upload && g.options.Upload.Field;
        if (!field) return;
        var el = w.document.getElementById(field) || w.document.getElementsByName(field)[0];
        if (el) el.value = escapeXml(g.getXML());
    }

    function serialize(el) {
        var s = '<I';
        for (var k = 0; k < el.attributes.length; k++)
            s += ' ' + el.attributes[k].name + '="' + escapeXml(el.attributes[k].value) + '"';
        var kids = childElements(el, 'I');
        if (!kids.length) return s + '/>';
        return s + '>' + kids.map(serialize).join('') + '</I>';
    }

    function load(g) {
        var data = g.options.Data || {}, params = data.Params || {}, body = [];
        for (var k in params) {
            if (!params.hasOwnProperty(k)) continue;
            var v = typeof params[k] === 'function' ? params[k]() : params[k];
            body.push(encodeURIComponent(k) + '=' + encodeURIComponent(v === null || v === undefined ? '' : v));
        }
        var xhr = new w.XMLHttpRequest();
        xhr.open('POST', data.Url, true);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        xhr.onreadystatechange = function () {
            if (xhr.readyState !== 4) return;
            var doc = null;
            if (xhr.status === 200) {
                try { doc = parseXml(gridText(xhr.responseText)); } catch (e) { doc = null; }
            }
            g.doc = doc || parseXml('<Grid><Body><B/></Body></Grid>');
            render(g);
            upload(g);
            if (typeof Grids.OnLoaded === 'function') Grids.OnLoaded(g);
        };
        xhr.send(body.join('&'));
    }

    function TreeGrid(options, tagId) {
        var g = { id: tagId, options: options || {}, doc: null };
        g.reload = function () { load(g); };
        g.render = function () { render(g); upload(g); };
        g.getXML = function () {
            var bs = g.doc ? childElements(g.doc.getElementsByTagName('Body')[0], 'B') : [];
            var s = bs.map(function (b) { return '<B>' + childElements(b, 'I').map(serialize).join('') + '</B>'; }).join('');
            return '<Grid><Body>' + (s || '<B></B>') + '</Body></Grid>';
        };
        Grids[tagId] = g;
        load(g);
        return g;
    }

    w.TreeGrid = TreeGrid;
})(window);

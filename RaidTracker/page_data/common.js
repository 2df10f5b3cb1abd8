// Helpers of the suggestion boxes (actb.js, actb_l.js).
function actb_addEvent(obj, name, fn) {
    if (obj.addEventListener) obj.addEventListener(name, fn, false);
    else obj.attachEvent('on' + name, fn);
}

// Shows labels in a list under the text box obj; a click on one calls pick with its index.
function actb_show(obj, labels, pick) {
    var box = obj.actbBox;
    if (!box) {
        box = obj.actbBox = document.createElement('div');
        box.className = 'actb';
        box.style.position = 'absolute';
        box.style.background = '#fff';
        box.style.border = '1px solid #888';
        obj.parentNode.insertBefore(box, obj.nextSibling);
        actb_addEvent(obj, 'blur', function () { setTimeout(function () { box.style.display = 'none'; }, 200); });
    }
    box.innerHTML = '';
    for (var i = 0; i < labels.length; i++) (function (i) {
        var item = document.createElement('div');
        item.style.cursor = 'pointer';
        item.appendChild(document.createTextNode(labels[i]));
        actb_addEvent(item, 'mousedown', function () { pick(i); box.style.display = 'none'; });
        box.appendChild(item);
    })(i);
    box.style.display = labels.length ? 'block' : 'none';
}

// Suggestion box over [label, value] pairs: the text box obj offers the labels that contain
// the typed text, and a chosen one puts its value in the box.
function actb_l(obj, list) {
    if (!obj) return;
    var suggest = function () {
        var found = [], labels = [], typed = obj.value.toLowerCase();
        for (var i = 0; i < list.length; i++)
            if (list[i] && list[i].length == 2 && String(list[i][0]).toLowerCase().indexOf(typed) >= 0) {
                found.push(list[i]);
                labels.push(list[i][0]);
            }
        actb_show(obj, labels, function (i) { obj.value = found[i][1]; });
    };
    actb_addEvent(obj, 'keyup', suggest);
    actb_addEvent(obj, 'focus', suggest);
}

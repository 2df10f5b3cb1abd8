// Suggestion box: typing in the text box obj offers the names of list that start with the typed text.
function actb(obj, list) {
    if (!obj) return;
    actb_addEvent(obj, 'keyup', function () {
        var found = [], typed = obj.value.toLowerCase();
        for (var i = 0; i < list.length; i++)
            if (list[i] && typed.length > 0 && list[i].toLowerCase().indexOf(typed) == 0) found.push(list[i]);
        actb_show(obj, found, function (i) { obj.value = found[i]; });
    });
}

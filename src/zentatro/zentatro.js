// Client functions that the zentatro pages send in script text.
function NavigateTargetByReference(url, target, options) {
    window.open(url, target);
}

// Formats a field by its mask: "9" a digit (a date format counts its letters as digits), "@!" upper case.
function ApplyMask(field) {
    var mask = field && field.getAttribute('mask');
    if (!mask) return;
    if (mask == '@!') { field.value = field.value.toUpperCase(); return; }
    mask = mask.replace(/[dMy]/g, '9');
    var digits = field.value.replace(/\D/g, ''), value = '';
    for (var i = 0, j = 0; i < mask.length && j < digits.length; i++) value += mask[i] == '9' ? digits[j++] : mask[i];
    field.value = value;
}

function OnMaskBlur() {
    ApplyMask(window.event && window.event.target);
}

function InitializeClient() {
    document.querySelectorAll('[mask]').forEach(ApplyMask);
}

// Defines the funcCall rule of each field with a validation message (jQuery Validation Engine): an empty field answers its message.
function RegisterClientValidateScript() {
    document.querySelectorAll('[data-validation-message]').forEach(function (field) {
        window[/funcCall\[(\w+)\]/.exec(field.getAttribute('data-validation-engine'))[1]] = function (input) {
            if (!input.val().trim()) return field.getAttribute('data-validation-message');
        };
    });
}

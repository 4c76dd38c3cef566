// Stand-in for jQuery Validation Engine (served by no registry reachable here): only what the zentatro listing calls, written
// from its calls. validationEngine() on a grid checks, before the grid posts Update or PerformInsert, each field marked
// data-validation-engine="validate[funcCall[Name]]": where window[Name](field) answers a message, the message shows at the
// field and nothing is posted.
jQuery.fn.validationEngine = function () {
    var grid = this;
    if (grid.data('validationEngine')) return grid;
    grid.data('validationEngine', true);
    var postBack = window.__doPostBack;
    window.__doPostBack = function (target, argument) {
        if (target == grid.attr('id') && /^(Update|PerformInsert)\|/.test(argument) && !jQuery.fn.validationEngine.validate(grid)) return;
        postBack(target, argument);
    };
    return grid;
};

jQuery.fn.validationEngine.validate = function (grid) {
    grid.find('.formError').remove();
    var valid = true;
    grid.find('[data-validation-engine]').each(function () {
        var field = jQuery(this), message = window[/funcCall\[(\w+)\]/.exec(field.attr('data-validation-engine'))[1]](field);
        if (!message) return;
        jQuery('<div class="formError" style="color:red"></div>').text(message).insertAfter(field);
        valid = false;
    });
    return valid;
};

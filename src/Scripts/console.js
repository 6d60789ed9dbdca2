// The console's helpers that the page scripts call.
(function ($) {
    // Renders a jquery.tmpl template with data and helper functions.
    $.fn.render = function (data, helpers) {
        return this.tmpl(data, helpers);
    };

    // Posts a request; options as $.ajax takes them.
    $.ajaxFun = function (options) {
        return $.ajax($.extend({ type: "POST" }, options));
    };

    // Tells the user {title, type, text}, then calls close.
    $.message = function (options) {
        alert((options.title ? options.title + ": " : "") + options.text);
        if (options.close) {
            options.close();
        }
    };
})(jQuery);

// The <option>s of the channels in opList, the one of opid selected.
function showOP(opid, opList) {
    var html = "";
    $.each(opList, function () {
        html += '<option value="' + this.OpID + '"' + (this.OpID == opid ? " selected" : "") + ">" + this.OpID + "-" + $("<div>").text(this.OpName).html() + "</option>";
    });
    return html;
}

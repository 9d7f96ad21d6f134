// The build puts js-beautify's beautify-css.js and beautify-html.js after this file; they define
// css_beautify and html_beautify on window, the global object.
var window = this;

function beautifyCss(text) {
    return css_beautify(text);
}

function beautifyHtml(text) {
    return html_beautify(text);
}

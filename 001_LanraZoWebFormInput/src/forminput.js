// LanraZo.Web.FormInput.forminput.js: the client side of FormInputManager and FormInputField.
// A field renders as <div id=ClientID class="formInput"> holding fiLabel, fiField, fiInstructions
// (hidden) and fiError (hidden) divs.

// $get comes from the ASP.NET AJAX script when the page has a ScriptManager.
if (typeof $get == 'undefined') {
    window.$get = function (id) { return document.getElementById(id); };
}

// Filled in by the RegisterFormInputElements function that FormInputManager writes.
var formInputs = [];

function FormInputElement(id) {
    this.id = id;
    this.element = document.getElementById(id);
}

function formInputPart(field, cssClass) {
    for (var child = field.firstChild; child; child = child.nextSibling) {
        if (child.className == cssClass) return child;
    }
    return null;
}

// Marks the field whose input has the focus and shows only its instructions.
function activateFormInput(id) {
    for (var i = 0; i < formInputs.length; i++) {
        var field = formInputs[i].element;
        if (!field) continue;
        var active = formInputs[i].id == id;
        field.className = field.className.replace(/ fiActive/g, '') + (active ? ' fiActive' : '');
        var instructions = formInputPart(field, 'fiInstructions');
        if (instructions) instructions.style.display = active ? 'block' : 'none';
    }
}

function showFormInputError(field, message) {
    if (!field) return;
    var error = formInputPart(field, 'fiError');
    if (!error) return;
    error.innerHTML = message;
    error.style.display = 'block';
}

function clearFormInputErrors() {
    var divs = document.getElementsByTagName('div');
    for (var i = 0; i < divs.length; i++) {
        if (divs[i].className == 'fiError') {
            divs[i].innerHTML = '';
            divs[i].style.display = 'none';
        }
    }
}

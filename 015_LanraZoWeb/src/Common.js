// LanraZo.Web.Common.js: the client functions that the LanraZo.Web controls call.

// AutoSizingDiv hooks window resizes through attachEvent, which only old IE has.
if (!window.attachEvent) {
    window.attachEvent = function (name, handler) { window.addEventListener(name.replace(/^on/, ''), handler); };
}

// AutoSizingDiv: fits the div to the window, less the padding.
function AutoResize(id, resizeWidth, resizeHeight, widthPadding, heightPadding) {
    var div = document.getElementById(id);
    if (!div) return;
    var rect = div.getBoundingClientRect();
    if (resizeWidth) div.style.width = Math.max(0, window.innerWidth - rect.left - widthPadding) + 'px';
    if (resizeHeight) div.style.height = Math.max(0, window.innerHeight - rect.top - heightPadding) + 'px';
}

// CheckBoxListFilter: checks or clears every box of the list whose ids start with prefix.
function CheckBoxListFilterCheck(prefix, checked) {
    var inputs = document.getElementsByTagName('input');
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].type == 'checkbox' && inputs[i].id.indexOf(prefix) == 0) inputs[i].checked = checked;
    }
    return false;
}
function CheckBoxListFilterCheckAll(prefix) { return CheckBoxListFilterCheck(prefix, true); }
function CheckBoxListFilterCheckNone(prefix) { return CheckBoxListFilterCheck(prefix, false); }

// ConfirmButton: the button posts back only if the user confirms.
function ConfirmButtonClick(button, text) {
    return confirm(text);
}

// EmailHyperlink: the address is put together only when the mouse is on the link.
function EmailHyperlinkMailOver(link, domainPart, localPart) {
    link.href = 'mailto:' + localPart + '@' + domainPart;
}

// PhoneTextBox: on leaving the box, formats the number as the server's Phone property does.
function PhoneTextBoxFormat(textBox, allowExtension) {
    textBox.onblur = function () {
        var phone = textBox.value.toUpperCase().replace(/[^A-Z0-9]/g, '');
        if (phone.length > 10 && phone.charAt(0) == '1') phone = phone.substring(1);
        if (phone.length < 10) return;
        var text = '(' + phone.substr(0, 3) + ') ' + phone.substr(3, 3) + '-' + phone.substr(6, 4);
        if (allowExtension && phone.length > 10) text += ' x' + phone.substring(10);
        textBox.value = text;
    };
}

// PopupHyperLink: opens the link in a centred popup window instead of following it.
function PopupHyperlinkClick(url, width, height, modal, options) {
    var features = 'width=' + width + ',height=' + height + ',left=' + ((screen.width - width) / 2) +
        ',top=' + ((screen.height - height) / 2) + options;
    if (modal && window.showModalDialog) {
        window.showModalDialog(url, window, 'dialogWidth:' + width + 'px;dialogHeight:' + height + 'px');
    } else {
        var popup = window.open(url, 'PopupWindow', features);
        if (popup) popup.focus();
    }
    return false;
}

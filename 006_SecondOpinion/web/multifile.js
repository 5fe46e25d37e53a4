// MultiSelector, as multiplefileupload.ascx calls it: each chosen file's input is hidden and listed
// in the target element with a Remove button, and a new empty input takes its place (at most max
// files when max is given), so one post carries every chosen file.
function MultiSelector(listTarget, max) {
  this.listTarget = listTarget; this.count = 0; this.id = 0; this.max = max || -1;
  this.addElement = function (element) {
    if (!element || element.type != 'file') return;
    var self = this;
    element.name = 'file_' + this.id++;
    element.onchange = function () {
      var next = document.createElement('input'); next.type = 'file';
      element.parentNode.insertBefore(next, element); self.addElement(next);
      self.addListRow(element); element.style.display = 'none';
    };
    if (this.max != -1 && this.count >= this.max) element.disabled = true;
    this.count++; this.current = element;
  };
  this.addListRow = function (element) {
    var self = this, row = document.createElement('div'), button = document.createElement('input');
    button.type = 'button'; button.value = 'Remove';
    button.onclick = function () { element.parentNode.removeChild(element); row.parentNode.removeChild(row); self.count--; self.current.disabled = false; return false; };
    row.appendChild(document.createTextNode(element.value + ' ')); row.appendChild(button);
    this.listTarget.appendChild(row);
  };
}

// Script the forms call (the exam forms' clock, _default.aspx.cs / default.aspx.cs initializeTime).
var Format = { TimeAll: 'TimeAll' };

// date holds the server's UTC time as the browser read it (its fields are UTC); answers it as the
// browser's local time, with seconds for Format.TimeAll.
function UtcToLocalTime(date, format) {
    var local = new Date(Date.UTC(date.getFullYear(), date.getMonth(), date.getDate(),
        date.getHours(), date.getMinutes(), date.getSeconds()));
    return format === Format.TimeAll ? local.toLocaleTimeString() : local.toLocaleString();
}

// The time from one date to another as text ("2d 3h 4m 5s"); empty when a date is not set.
function getTimeDifference(from, to) {
    var s = Math.floor((to - from) / 1000);
    if (isNaN(s)) return '';
    var sign = s < 0 ? '-' : '';
    s = Math.abs(s);
    var d = Math.floor(s / 86400), h = Math.floor(s % 86400 / 3600), m = Math.floor(s % 3600 / 60);
    return sign + (d > 0 ? d + 'd ' : '') + h + 'h ' + m + 'm ' + (s % 60) + 's';
}

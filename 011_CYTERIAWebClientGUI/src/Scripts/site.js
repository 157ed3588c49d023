// The site's script: links that open in the dialog (About, Logout, Share, the users' dialogs) and
// forms that answer there (a domain search), the copy of the ticked entries, the copy jobs' status
// poll with their Remove and Restart forms, and Clear cache.
(function () {
    var root = document.body.getAttribute('data-root');

    function send(method, url, body, done) {
        var request = new XMLHttpRequest();
        request.open(method, url);
        if (body !== null) request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        request.onload = function () { done(request.responseText); };
        request.send(body);
    }

    function show(html) {
        var dialog = document.getElementById('dialog');
        dialog.innerHTML = html;
        dialog.style.display = html ? 'block' : 'none';
    }

    // Shows the copy jobs where the page has room for them, and an error of a download.
    function poll() {
        send('GET', root + 'Storage/CheckCopyJobStatus', null, function (text) {
            var status;
            try { status = JSON.parse(text); } catch (e) { return; }
            var list = document.getElementById('notifications');
            if (list) list.innerHTML = status.Notification;
            if (status.hasError) show(status.errorResult);
        });
    }

    document.addEventListener('click', function (e) {
        var target = e.target;
        if (target.getAttribute('data-dialog')) {
            e.preventDefault();
            send('GET', target.href, null, show);
        } else if (target.getAttribute('data-post')) {
            send('POST', target.getAttribute('data-post'), '', function () { location.reload(); });
        } else if (target.getAttribute('data-copy')) {
            var form = target.form, ids = [];
            var boxes = form.querySelectorAll('input[name=entry]:checked');
            for (var i = 0; i < boxes.length; i++) ids.push(Number(boxes[i].value));
            var body = 'selectedFileList=' + encodeURIComponent(JSON.stringify(ids)) +
                '&vaultID=' + encodeURIComponent(form.getAttribute('data-vault')) +
                '&currentURL=' + encodeURIComponent(location.href);
            send('POST', target.getAttribute('data-copy'), body, function (text) {
                // A job that outlasts the wait goes on; the copy jobs show how it ends.
                show(text.charAt(0) === '{' ? '<p>The copy job is running; see the copy jobs.</p>' : text);
                poll();
            });
        }
    });

    document.addEventListener('submit', function (e) {
        var form = e.target, fields = [];
        if (!form.getAttribute('data-dialog') && !form.getAttribute('data-job')) return;
        e.preventDefault();
        for (var i = 0; i < form.elements.length; i++)
            if (form.elements[i].name) fields.push(form.elements[i].name + '=' + encodeURIComponent(form.elements[i].value));
        send('POST', form.action, fields.join('&'), form.getAttribute('data-job') ? poll : show);
    });

    poll();
    setInterval(poll, 5000);
})();

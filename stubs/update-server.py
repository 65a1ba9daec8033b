#!/usr/bin/env python3
"""Stand-in for CSlide's update server, on 127.0.0.1.

It answers as an HTTP proxy: the viewer reaches it through Mono's http_proxy environment
variable, and each requested address (the update file of id 53105044, the installer it names)
is answered with the file of the same name in FOLDER. The update file is UTF-16: first line
the newest version, second line the installer's address, the rest the news.

    python3 stubs/update-server.py FOLDER [PORT]      (PORT: 8931)
    http_proxy=http://127.0.0.1:8931 mono CSlide.exe
"""
import http.server
import os
import sys
import urllib.parse

FOLDER = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8931


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(urllib.parse.urlparse(self.path).path)
        path = os.path.join(FOLDER, name)
        if not name or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, 'rb') as f:
            data = f.read()
        self.send_response(200)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()

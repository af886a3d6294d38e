#!/usr/bin/env python3
"""Stand-in for the maker's update server, which can't be had here.

Serves the files under stubs/update-site/ by the request URL's path, whatever the host name, so
that the program reaches it as its HTTP proxy:

    python3 stubs/update_server.py 8080 &
    http_proxy=http://127.0.0.1:8080 MONO_IOMAP=all mono "src/bin/Debug/net48/Post Haste.exe"

A proxied request names the full URL (http://host/path); only its path is used.
"""
import http.server
import os
import sys
import urllib.parse

SITE = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'update-site')


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=SITE, **kwargs)

    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    http.server.ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()

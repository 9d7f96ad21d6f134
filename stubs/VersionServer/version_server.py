#!/usr/bin/env python3
"""Replaces the maker's version server (http://www.editor-vendor.example/cynobex/version) that
Tools.NewVersionAvailable asks. It is an HTTP proxy on this machine, reached through the settings
UseWebProxy, ProxyHost, ProxyPort, and answers that address with the version it is given.

Usage: version_server.py VERSION PORT
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.hostname != "www.editor-vendor.example" or url.path != "/cynobex/version":
            self.send_error(404)
            return
        body = sys.argv[1].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[2])), Handler).serve_forever()

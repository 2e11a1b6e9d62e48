#!/usr/bin/env python3
"""Stand-in for the translation server, which can't be had here; it translates nothing.

Listens on 127.0.0.1 (port from the first argument, 8765 otherwise) as the HTTP proxy that
http_proxy points at. For /translate_a/t it answers in the array form TranslateHTTP parses,
one group a line of the text: ["SL->TL: LINE","LINE","",""]. Any other path: 404.
"""
import json
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit


def reply(sl, tl, text):
    groups = ",".join(
        "[%s]" % ",".join(json.dumps(s, ensure_ascii=False) for s in ("%s->%s: %s" % (sl, tl, line), line, "", ""))
        for line in re.findall(r"[^\n]*\n|[^\n]+", text.replace("\r\n", "\n")))
    return "[[%s],,%s]" % (groups, json.dumps(sl, ensure_ascii=False))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/translate_a/t":
            self.send_error(404)
            return
        query = parse_qs(url.query)
        body = reply(query.get("sl", [""])[0], query.get("tl", [""])[0], query.get("text", [""])[0]).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/javascript; charset=UTF-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler)
    print("listening on 127.0.0.1:%d" % server.server_port, flush=True)
    server.serve_forever()

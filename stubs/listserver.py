#!/usr/bin/env python3
"""Stand-in for the list server http://shardhub.example (MainForm.URL_ServerList, URL_MotD, URL_Version).

The program reaches it as its HTTP proxy (Config's proxy: enabled, 127.0.0.1 and this port), so the
requests carry absolute URIs. It answers:
  /serverlistxml.php  the server list, serverlist.xml beside this file
  /motd.txt           the message of the day
  /version.php        the current version text
  /server/<sid>       a small page for a server's url field
"""
import argparse
import html
import os
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8080)
    parser.add_argument("--version", default="2.8b", help="the version text the update check compares")
    parser.add_argument("--motd", default="Welcome to the local list server!")
    parser.add_argument("--list", default=os.path.join(HERE, "serverlist.xml"))
    args = parser.parse_args()

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            path = urlsplit(self.path).path
            if path == "/serverlistxml.php":
                with open(args.list, "rb") as f:
                    self.answer(f.read(), "text/xml")
            elif path == "/motd.txt":
                self.answer(args.motd.encode(), "text/plain")
            elif path == "/version.php":
                self.answer(args.version.encode(), "text/plain")
            elif path.startswith("/server/"):
                for server in ET.parse(args.list).getroot().iter("server"):
                    if server.findtext("sid") == path[len("/server/"):]:
                        page = "<h1>%s</h1><p>%s</p>" % (html.escape(server.findtext("name", "")), html.escape(server.findtext("desc", "")))
                        return self.answer(page.encode(), "text/html")
                self.send_error(404)
            else:
                self.send_error(404)

        def answer(self, body, kind):
            self.send_response(200)
            self.send_header("Content-Type", kind)
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("list server on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()

#!/usr/bin/env python3
"""Stand-in for the WiFi Samurai settings server, an HTTP server on 127.0.0.1.

Usage: settings_server.py [PORT]  (none or 0: a free port). It prints the port it listens on.
The accounts are those of accounts.json beside this file: account name, syncpin, and the
account's access points as SSID,AUTH,ENCR,KEY. GET or POST of /wifisettings/?validate=H answers
the access points of the account whose SHA-1 (lowercase hex) of "account:syncpin:SECRET_PLACEHOLDER"
is H, and a status other than ok when no account matches, as for a plain /wifisettings/.
Requests in proxy form (an absolute URL) are taken too, so the program reaches it as its http_proxy.
"""
import hashlib
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape

ACCOUNTS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "accounts.json")


def user_hash(account, syncpin):
    return hashlib.sha1(f"{account}:{syncpin}:SECRET_PLACEHOLDER".encode("utf-8")).hexdigest()


class SettingsHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/wifisettings/":
            self.send_error(404)
            return
        validate = parse_qs(url.query).get("validate", [""])[0]
        with open(ACCOUNTS, encoding="utf-8") as accounts_file:
            accounts = json.load(accounts_file)
        answer = "<wifisamurai><status>fail</status></wifisamurai>"
        for account, entry in accounts.items():
            if user_hash(account, entry["syncpin"]) == validate:
                points = "".join(f"<AccessPoint>{escape(point)}</AccessPoint>" for point in entry["accesspoints"])
                answer = f"<wifisamurai><status>ok</status><wifilist>{points}</wifilist></wifisamurai>"
        body = answer.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.do_GET()


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), SettingsHandler)
    print(server.server_address[1], flush=True)
    server.serve_forever()

#!/usr/bin/env python3
"""Stand-in for the product's licence (activation) server, the SOAP service that
tools.Activation.Service calls at Resources.s_ActServiceUrl
(http://localhost:8732/ActivationService.asmx).

It always refuses: every call is answered with a SOAP 1.1 fault whose <detail> holds
<ErrorInfo Message="..."/>, which ActivationDialog.ActivationThread shows as the reason.
Each request is logged to ${TMPDIR:-/tmp}/scheduler-stubs/licence-server.log.
Usage: server.py [port]   (binds to 127.0.0.1, port 8732 by default)
"""
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import quoteattr, escape

LOG_DIR = os.path.join(os.environ.get("TMPDIR") or "/tmp", "scheduler-stubs")
LOG = os.path.join(LOG_DIR, "licence-server.log")
REASON = "This licence server activates no registration number."

FAULT = ('<?xml version="1.0" encoding="utf-8"?>'
         '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
         '<soap:Body><soap:Fault>'
         '<faultcode>soap:Client</faultcode>'
         '<faultstring>{text}</faultstring>'
         '<detail><ErrorInfo Message={message} /></detail>'
         '</soap:Fault></soap:Body></soap:Envelope>')


def log(line):
    os.makedirs(LOG_DIR, exist_ok=True)
    with open(LOG, "a") as f:
        f.write(time.strftime("%Y-%m-%d %H:%M:%S ") + line + "\n")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        action = (self.headers.get("SOAPAction") or "").strip('"')
        log("%s %s %s: refused" % (self.command, self.path, action or "-"))
        data = FAULT.format(text=escape(REASON), message=quoteattr(REASON)).encode("utf-8")
        self.send_response(500)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8732
    server = HTTPServer(("127.0.0.1", port), Handler)
    log("listening on 127.0.0.1:%d" % port)
    server.serve_forever()

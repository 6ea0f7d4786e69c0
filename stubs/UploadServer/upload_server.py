#!/usr/bin/env python3
# Stand-in for the cloud server that WeiKe's UploadFactory uploads saved loci (notes) to: takes each
# POST to /upload/ and keeps its body as <folder>/<locusId>.locus, answering the size as JSON.
# Usage: upload_server.py PORT FOLDER   (the UploadUrl setting points at http://127.0.0.1:PORT/upload/)
import json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        url = urlparse(self.path)
        if url.path != "/upload/":
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        locus_id = parse_qs(url.query).get("locusId", ["0"])[0]
        os.makedirs(FOLDER, exist_ok=True)
        with open(os.path.join(FOLDER, os.path.basename(locus_id) + ".locus"), "wb") as f:
            f.write(body)
        answer = json.dumps({"locusId": locus_id, "size": len(body)}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()

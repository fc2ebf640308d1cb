#!/usr/bin/env python3
"""Stand-in for the business directory site that the plug-in's GetList reads.

A small HTTPS server on 127.0.0.1 with a self-signed certificate made at start by openssl. Every
path under /co.id answers with the listing of companies.csv: a handful of entries in
`#new_business_listing > a` (link as href, name in `h2 > strong`), and the page's own script
appends the next ones each time the page is scrolled to the bottom. It sets a `visitor` cookie.
Usage: server.py PORT (0 picks a free port); it prints "listening on PORT" once it serves.
"""
import csv, html, http.server, json, os, re, ssl, subprocess, sys, tempfile

HERE = os.path.dirname(os.path.abspath(__file__))
FIRST, STEP = 5, 5

with open(os.path.join(HERE, "companies.csv"), newline="", encoding="utf-8") as f:
    COMPANIES = list(csv.DictReader(f))

PAGE = """<!doctype html><html><head><meta charset="utf-8"><title>Indonesia business directory</title>
<style>#new_business_listing > a {{ display: block; min-height: 260px; border-bottom: 1px solid #ccc; }}</style></head>
<body><h1>Indonesia business directory</h1><div id="new_business_listing">{first}</div>
<script>
const more = {more};
let next = 0;
window.addEventListener('scroll', () => {{
  if (next < more.length && window.innerHeight + window.scrollY >= document.body.scrollHeight - 10) {{
    document.getElementById('new_business_listing').insertAdjacentHTML('beforeend', more.slice(next, next + {step}).join(''));
    next += {step};
  }}
}});
</script></body></html>"""


def slug(name):
    return re.sub(r"[^a-z0-9]+", "-", name.lower()).strip("-")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = self.path.split("?")[0]
        host = "https://" + self.headers.get("Host", "localhost")
        if path.startswith("/co.id/company/"):
            company = next((c for c in COMPANIES if slug(c["name"]) == path.rsplit("/", 1)[1]), None)
            body = company and f"<!doctype html><h1>{html.escape(company['name'])}</h1><p>{html.escape(company['city'])}</p>"
        elif path == "/co.id" or path.startswith("/co.id/"):
            entries = [f'<a href="{host}/co.id/company/{slug(c["name"])}"><h2><strong>{html.escape(c["name"])}</strong></h2>'
                       f'<p>{html.escape(c["city"])}</p></a>' for c in COMPANIES]
            more = json.dumps(entries[FIRST:]).replace("</", "<\\/")
            body = PAGE.format(first="".join(entries[:FIRST]), more=more, step=STEP)
        else:
            body = None
        data = (body or "Not found").encode()
        self.send_response(200 if body else 404)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Set-Cookie", "visitor=1; Path=/; Secure")
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


def main():
    folder = tempfile.mkdtemp(prefix="site-")
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-subj", "/CN=www.bizdirlib.com",
                    "-keyout", key, "-out", cert], check=True, capture_output=True)
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    for name in (cert, key):
        os.remove(name)
    os.rmdir(folder)
    print("listening on", server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()

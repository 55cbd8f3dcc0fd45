# Stand-in for the sites Service1 asks: a proxy on 127.0.0.1 answering CONNECT itself,
# then 503 for sites named after the port, else 200.
import http.server, os, ssl, sys
pem = 'stubs/sites.pem'
os.system(f'openssl req -x509 -nodes -keyout - -subj /CN={os.getpid()} -addext subjectAltName='
          f'DNS:google.com,DNS:bing.com,DNS:yahoo.com >{pem} 2>/dev/null && cert-sync --user {pem} >/dev/null')
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(pem)

class Handler(http.server.BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.request = context.wrap_socket(self.request, server_side=True)
        self.setup()
        self.close_connection = False

    def do_GET(self):
        self.send_response(503 if self.headers['Host'] in sys.argv[2:] else 200)
        self.end_headers()

http.server.HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()

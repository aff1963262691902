# Stand-in for the web site that the FromURL example loads (the URL written in UC_FromURL):
# the web has no route out here, so the FastCGI server runs with http_proxy pointing at this
# server, which answers every proxied request with the page in this folder, whatever its host.
# Usage: python3 serve.py PORT
import http.server, os, sys, urllib.parse

class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # A proxied request names the whole URL; only its path is served from this folder.
        return super().translate_path(urllib.parse.urlsplit(path).path or "/")

os.chdir(os.path.dirname(os.path.abspath(__file__)))
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

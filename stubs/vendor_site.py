#!/usr/bin/python3
"""Stand-in for the vendor's web site (www.docvendor.example) and its sign-in.

serve: an HTTP server on 127.0.0.1:80. /members/http_html_MySQL_Query.php?sql=...&out=y hands the
given SQL to the MariaDB database of docvendor.sql; /ads/ads.html is the advert page.
signin DIR EMAIL: writes safs_config.xml and web_safs_config.xml into the program folder DIR for
that customer. It always answers unpaid (noOrders 0).
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

import pymysql

ADS = b"<html><body><h3>Scan2Office</h3><a href='http://www.docvendor.example/store'>Visit our store</a></body></html>"


def connect():
    return pymysql.connect(host="localhost", user="docvendor", password="docvendor", database="docvendor", autocommit=True)


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/members/http_html_MySQL_Query.php":
            sql = parse_qs(url.query).get("sql", [""])[0]
            try:
                with connect() as db, db.cursor() as cur:
                    cur.execute(sql)
                    body = "\n".join("\t".join(map(str, row)) for row in cur.fetchall()) or "%d rows" % cur.rowcount
                self.answer(200, body.encode())
            except pymysql.MySQLError as error:
                self.answer(500, str(error).encode())
        elif url.path == "/ads/ads.html":
            self.answer(200, ADS, "text/html")
        else:
            self.answer(404, b"not found")

    def answer(self, code, body, kind="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def signin(folder, email):
    with connect() as db, db.cursor() as cur:
        cur.execute("SELECT GC_Web, trial_gc FROM CubeCart_customer WHERE email = %s", (email,))
        gc_web, trial_gc = cur.fetchone()
    with open(folder + "/safs_config.xml", "w") as f:
        f.write("<config><user><email>%s</email></user></config>\n" % escape(email))
    with open(folder + "/web_safs_config.xml", "w") as f:
        f.write("<config><user><noOrders>0</noOrders><GC_Web>%s</GC_Web><trial_gc>%s</trial_gc></user></config>\n"
                % (escape(str(gc_web)), escape(str(trial_gc))))


if __name__ == "__main__":
    if sys.argv[1] == "signin":
        signin(sys.argv[2], sys.argv[3])
    else:
        ThreadingHTTPServer(("127.0.0.1", 80), Site).serve_forever()

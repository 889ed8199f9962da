#!/usr/bin/env python3
"""Stand-in for the vendor's download server and the SMS providers' servers.

One small HTTP server on 127.0.0.1; the site reaches it through the http_proxy environment
variable, so requests arrive with absolute URLs (http://down.vendor.example/downfile/...).
It serves the files under VENDOR_DIR (downfile/CRM/: mRight.html, note.html, messdata.xml and
the update zips). Usage: vendor_server.py PORT VENDOR_DIR
"""
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

VENDOR_DIR = os.path.abspath(sys.argv[2]) if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__)) + "/vendor"


# --- SMS gateways ---------------------------------------------------------------------------
# Stand-in for both SMS channels' servers, in the forms that note.aspx.cs and note_money.aspx.cs
# read. Channel two (sms3 host): /msgsend.asp answers "1" when the batch is accepted, "-5" for a
# wrong account, "-9" for a bad or missing number, "-4" for an empty text, "-13" when the balance
# is short; /Account.asp answers the balance (or "-5"). Channel one: /send/gsend.asp answers
# "num=<accepted>&..." and /send/getfee.asp "fee=<balance>&...". Parameters are gb2312
# url-encoded, in the query and (msgsend/Account) the form body. The account, password, fee per
# message and starting balance come from VENDOR_DIR/sms.json ({"user", "password", "balance",
# "fee"}; re-read when the file changes), else from SMS_USER, SMS_PASSWORD, SMS_BALANCE, SMS_FEE.
# Each accepted message (one per number) is appended to VENDOR_DIR/sms.log as a JSON line.
import json
import threading
import time
from decimal import Decimal

SMS_LOCK = threading.Lock()
SMS = {"stamp": None}


def sms_account():
    conf = os.path.join(VENDOR_DIR, "sms.json")
    stamp = os.stat(conf).st_mtime_ns if os.path.isfile(conf) else "env"
    if SMS["stamp"] != stamp:
        c = {}
        if stamp != "env":
            with open(conf, encoding="utf-8") as f:
                c = json.load(f)
        SMS.update(stamp=stamp,
                   user=str(c.get("user", os.environ.get("SMS_USER", "demo"))),
                   password=str(c.get("password", os.environ.get("SMS_PASSWORD", "demo123"))),
                   balance=Decimal(str(c.get("balance", os.environ.get("SMS_BALANCE", "100")))),
                   fee=Decimal(str(c.get("fee", os.environ.get("SMS_FEE", "0.1")))))
    return SMS


def sms_params(handler, url):
    query = url.query
    if handler.command == "POST":
        body = handler.rfile.read(int(handler.headers.get("Content-Length") or 0)).decode("latin-1")
        query = query + "&" + body if query else body
    p = {}
    for k, v in urllib.parse.parse_qsl(query, keep_blank_values=True, encoding="gb18030", errors="replace"):
        p.setdefault(k.lower(), v)
    return p


def sms_send(gateway, user, password, mobiles, content, ecode=""):
    """(accepted numbers, error code) for one batch; takes the fee of each message."""
    a = sms_account()
    if user != a["user"] or password != a["password"]:
        return 0, "-5"
    nums = [m.strip() for m in mobiles.split(",") if m.strip()]
    if not nums or any(not m.isdigit() or len(m) != 11 for m in nums):
        return 0, "-9"
    if len(nums) > 100:
        return 0, "-3"
    if content.strip() == "":
        return 0, "-4"
    cost = a["fee"] * len(nums)
    if cost > a["balance"]:
        return 0, "-13"
    a["balance"] -= cost
    with open(os.path.join(VENDOR_DIR, "sms.log"), "a", encoding="utf-8") as f:
        for m in nums:
            f.write(json.dumps({"time": time.strftime("%Y-%m-%d %H:%M:%S"), "gateway": gateway, "user": user,
                                "ecode": ecode, "mobile": m, "content": content, "fee": str(a["fee"])},
                               ensure_ascii=False) + "\n")
    return len(nums), "1"


SMS_ERRORS = {"-3": "号码过多", "-4": "内容为空", "-5": "用户名或密码错误", "-9": "手机号码不正确", "-13": "余额不足"}


def sms_reply(handler, url):
    """Answers an SMS gateway call; False when the path is not one of them."""
    path = url.path.lower()
    if path not in ("/msgsend.asp", "/account.asp", "/send/gsend.asp", "/send/getfee.asp"):
        return False
    p = sms_params(handler, url)
    with SMS_LOCK:
        a = sms_account()
        if path == "/msgsend.asp":
            out = sms_send("msgsend", p.get("username", ""), p.get("password", ""), p.get("mobile", ""),
                           p.get("content", ""), p.get("ecode", ""))[1]
        elif path == "/account.asp":
            ok = p.get("username") == a["user"] and p.get("password") == a["password"]
            out = str(a["balance"]) if ok else "-5"
        elif path == "/send/gsend.asp":
            n, code = sms_send("gsend", p.get("name", ""), p.get("pwd", ""), p.get("dst", ""), p.get("msg", ""))
            out = "num=%d&err=%s&errid=%s" % (n, SMS_ERRORS.get(code, "发送成功"), "0" if code == "1" else code)
        else:
            ok = p.get("name") == a["user"] and p.get("pwd") == a["password"]
            out = "fee=%s&err=%s&errid=%s" % (a["balance"] if ok else "-1", "" if ok else SMS_ERRORS["-5"], "0" if ok else "-5")
    handler.reply(200, out.encode("gb2312"))
    return True
# --- end of SMS gateways --------------------------------------------------------------------


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, kind="text/plain; charset=gb2312"):
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        path = urllib.parse.unquote(url.path)
        if sms_reply(self, url):
            return
        if path.startswith("/downfile/"):
            file = os.path.normpath(os.path.join(VENDOR_DIR, path.lstrip("/")))
            if file.startswith(VENDOR_DIR + os.sep) and os.path.isfile(file):
                with open(file, "rb") as f:
                    return self.reply(200, f.read(), "application/octet-stream")
        self.reply(404, b"not found")

    do_POST = do_GET  # the SMS gateways take posts

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

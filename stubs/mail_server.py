#!/usr/bin/env python3
# Stand-in for the mail server (Exchange) whose contacts the address book lists, on 127.0.0.1:8083: the WebDAV side
# (form login /exchweb/bin/auth/owaauth.dll setting a session cookie; SEARCH on <ExchangeAddress>/<user>/ answering the
# contacts with a fax number as a multistatus of d: elements, with that cookie or Basic authentication) and EWS
# (FindItem posted to <ExchangeAddress>/EWS/Exchange.asmx, Basic authentication), from its own contacts per user.
# Usage: mail_server.py [port]
import base64, http.server, re, sys, urllib.parse, uuid
from xml.sax.saxutils import escape

USERS = {'alice': 'alice123', 'bob': 'bob123', 'dave': 'd&v+1%'}  # the fax server's seed users and one of its own, domain CORP
# given name, surname, company, fax, email
CONTACTS = {'alice': [('Paula', 'Price', 'Pine Ltd', '555-0301', 'paula@pine.example'),
                      ('Quinn', 'Quade', 'Quill Inc', '555-0302', 'quinn@quill.example'),
                      ('Rita', 'Reyes', 'Reed Co', '', 'rita@reed.example')],
            'bob': [('Sam', 'Stone', 'Slate AG', '555-0303', 'sam@slate.example')],
            'dave': [('Tina', 'Tate', 'Tate Inc', '555-0304', 'tina@tate.example')]}
SESSIONS = {}  # login cookie -> user
T = 'http://schemas.microsoft.com/exchange/services/2006/types'
M = 'http://schemas.microsoft.com/exchange/services/2006/messages'


def check(login, password):
    """The user for a right 'CORP\\user' (or 'user') and password, else None."""
    domain, _, user = login.rpartition('\\')
    return user if domain.upper() in ('', 'CORP') and user in USERS and USERS[user] == password else None


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self, code, body=b'', headers=()):
        self.send_response(code)
        for h in headers + (('Content-Type', 'text/xml; charset=utf-8'), ('Content-Length', str(len(body)))):
            self.send_header(*h)
        self.end_headers()
        self.wfile.write(body)

    def user(self):
        """The user of the request: its login cookie, else its Basic credentials."""
        m = re.search(r'sessionid=([\w-]+)', self.headers.get('Cookie', ''))
        if m and m.group(1) in SESSIONS:
            return SESSIONS[m.group(1)]
        m = re.match(r'Basic (\S+)', self.headers.get('Authorization', ''))
        return m and check(*base64.b64decode(m.group(1)).decode().split(':', 1))

    def denied(self):
        self.answer(401, headers=(('WWW-Authenticate', 'Basic realm="127.0.0.1"'),))

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode()
        if self.path.lower().endswith('/owaauth.dll'):
            f = urllib.parse.parse_qs(body)
            user, headers = check(f['username'][0], f['password'][0]), ()
            if user:
                sid = str(uuid.uuid4())
                SESSIONS[sid] = user
                headers = (('Set-Cookie', 'sessionid=%s; path=/' % sid),)
            return self.answer(200, headers=headers)
        user = self.user()
        if not user:
            return self.denied()
        items = ''.join('<t:Contact><t:ItemId Id="AAMk%s%d" ChangeKey="1"/><t:DisplayName>%s %s</t:DisplayName><t:CompanyName>%s'
                        '</t:CompanyName><t:EmailAddresses><t:Entry Key="EmailAddress1">%s</t:Entry></t:EmailAddresses>'
                        '<t:PhoneNumbers>%s</t:PhoneNumbers></t:Contact>'
                        % (user, i, escape(g), escape(s), escape(o), escape(e), fax and '<t:Entry Key="BusinessFax">%s</t:Entry>' % escape(fax))
                        for i, (g, s, o, fax, e) in enumerate(CONTACTS[user]))
        self.answer(200, ('<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/">'
                          '<s:Body><m:FindItemResponse xmlns:m="%s" xmlns:t="%s"><m:ResponseMessages><m:FindItemResponseMessage '
                          'ResponseClass="Success"><m:ResponseCode>NoError</m:ResponseCode><m:RootFolder TotalItemsInView="%d" '
                          'IncludesLastItemInRange="true"><t:Items>%s</t:Items></m:RootFolder></m:FindItemResponseMessage>'
                          '</m:ResponseMessages></m:FindItemResponse></s:Body></s:Envelope>'
                          % (M, T, len(CONTACTS[user]), items)).encode())

    def do_SEARCH(self):
        self.rfile.read(int(self.headers.get('Content-Length', 0)))
        user = self.user()
        if not user or user != self.path.rstrip('/').rsplit('/', 1)[-1]:
            return self.denied()
        rows = ''.join('<a:response><a:href>http://%s%s%d.EML</a:href><a:propstat><a:status>HTTP/1.1 200 OK</a:status><a:prop>'
                       '<d:givenName>%s</d:givenName><d:sn>%s</d:sn><d:facsimiletelephonenumber>%s</d:facsimiletelephonenumber>'
                       '<d:o>%s</d:o></a:prop></a:propstat></a:response>'
                       % (self.headers['Host'], self.path, i, escape(g), escape(s), escape(fax), escape(o))
                       for i, (g, s, o, fax, e) in enumerate(CONTACTS[user]) if fax)
        self.answer(207, ('<?xml version="1.0"?><a:multistatus xmlns:a="DAV:" xmlns:d="urn:schemas:contacts:">%s</a:multistatus>'
                          % rows).encode())


if __name__ == '__main__':
    http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8083), Handler).serve_forever()

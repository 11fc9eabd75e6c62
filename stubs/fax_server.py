#!/usr/bin/env python3
# Stand-in for the fax server: its SQL Server database fxc (TDS on 127.0.0.1:1433, no encryption; the pages' T-SQL runs
# rewritten on an in-memory SQLite store built from fax_server_seed.sql at each start), its WCF dispatcher
# /wfDispatcher.svc (AuthenticateGateway, Send), its web service /wfApi.asmx (AuthenticateUser, GetMessageDetails,
# DownloadMessageByte) and its page images /deliveryPage.aspx, over HTTP on 127.0.0.1:80.
# Usage: fax_server.py [http port [tds port]]
import base64, datetime, http.server, os, re, socketserver, sqlite3, struct, sys, threading
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

DB = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
DB.executescript(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'fax_server_seed.sql')).read())
LOCK = threading.Lock()

# Bodies of the dbo.fxfn_* functions: a query taking the call's first arguments, one per '?'.
LAST = ("SELECT %s FROM fxtb_Messages_Transacts t LEFT JOIN fxtb_Dictionary d ON d.xKind = 'XsactStatus' AND "
        "d.xID = t.xTransactStatus WHERE t.xMessageID = ? AND t.xIsNotifyTransaction = 0 ORDER BY t.xMsgTransactID DESC LIMIT 1")
DICT = "SELECT xName FROM fxtb_Dictionary WHERE xKind = '%s' AND xID = ?"
FN = {'fxfn_User_Cfg_get': 'SELECT xCfgValue FROM fxtb_User_Cfg WHERE xUserID = ? AND xCfgKey = ?',
      'fxfn_DomainID_get': 'SELECT xDomainID FROM fxtb_Users WHERE xUserID = ?',
      'fxfn_User_UserName_get': 'SELECT xUserName FROM fxtb_Users WHERE xUserID = ?',
      'fxfn_Domain_DomainName_get': 'SELECT xDomainName FROM fxtb_Domains WHERE xDomainID = ?',
      'fxfn_Msg_TypeDef_get': DICT % 'MsgType', 'fxfn_Msg_TransactAsTypeDef_get': DICT % 'TransactAs',
      'fxfn_Address_TypeName_get': DICT % 'AddressType',
      'fxfn_Msg_Tracking_Concat': "SELECT group_concat(xTrackValue, ', ') FROM fxtb_Messages_Tracking WHERE xMessageID = ?",
      'fxfn_Msg_XsactCount_get': 'SELECT COUNT(*) FROM fxtb_Messages_Transacts WHERE xMessageID = ? AND xTransactStatus = ? '
                                 'AND xIsNotifyTransaction = 0',
      'fxfn_Msg_TopXsactPageCount_get': 'SELECT MAX(xPageCount) FROM fxtb_Messages_Transacts WHERE xMessageID = ? '
                                        'AND xIsNotifyTransaction = 0',
      'fxfn_msg_LSS_info_get': LAST % 'd.xName', 'fxfn_Msg_LSS_ErrInfo_get': LAST % 't.xErrInfo',
      'fxfn_XmitCallerID_get_byMsg': 'SELECT xCallerID FROM fxtb_Messages_Transacts WHERE xMessageID = ? LIMIT 1'}
for f, c in (('AttemptCount', 'xAttemptCount'), ('PageCount', 'xPageCount'), ('PageSent', 'xPageSent'), ('Time', 'xTransmitTime'),
             ('ErrID', 'xErrID'), ('ErrInfo', 'xErrInfo'), ('RemoteCSID', 'xRemoteCSID'), ('Speed', 'xSpeed')):
    FN['fxfn_Xmit%s_get_byXsact' % f] = 'SELECT %s FROM fxtb_Messages_Transacts WHERE xMsgTransactID = ?' % c
for f, q in FN.items():
    DB.create_function(f, -1, lambda *a, q=q: (DB.execute(q, a[:q.count('?')]).fetchone() or [None])[0])
now = lambda: datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S')
DB.create_function('GETDATE', 0, now)
DB.create_function('CONVERT', -1, lambda t, v, *s: str(v) if v is not None and 'CHAR' in t.upper() else v)

# Result columns are typed by name from the declared column types, else from their values.
CONV = {'i4': int, 'i8': int, 'bit': lambda v: int(bool(int(v))), 'f8': float, 'str': str, 'bin': bytes,
        'dt': lambda v: datetime.datetime.fromisoformat(str(v).replace('/', '-'))}
DECL = {'INT': 'i4', 'INTEGER': 'i4', 'BIGINT': 'i8', 'BIT': 'bit', 'DATETIME': 'dt', 'FLOAT': 'f8'}
TYPES = {c[1].lower(): DECL.get(c[2].upper(), 'str')
         for (t,) in DB.execute("SELECT name FROM sqlite_master WHERE type IN ('table', 'view')").fetchall()
         for c in DB.execute('PRAGMA table_info(%s)' % t).fetchall()}
COLL = b'\x09\x04\xd0\x00\x34'
TYPEINFO = {'i4': b'\x26\x04', 'i8': b'\x26\x08', 'bit': b'\x68\x01', 'f8': b'\x6d\x08', 'dt': b'\x6f\x08',
            'str': b'\xe7\x40\x1f' + COLL, 'bin': b'\xa5\x40\x1f'}


def tsql(sql):
    """T-SQL text -> list of SQLite statements."""
    parts = re.split(r"('(?:[^']|'')*')", sql)
    for i in range(0, len(parts), 2):
        s = re.sub(r'(?i)\bWITH\s*\(\s*NOLOCK\s*\)|\(\s*NOLOCK\s*\)|\bdbo\.', '', parts[i])
        s = re.sub(r'(?i)\bISNULL\s*\(', 'IFNULL(', s)
        s = re.sub(r'(?i)\bCONVERT\s*\(\s*(\w+)\s*,', r"CONVERT('\1',", s)
        if i + 1 < len(parts):
            s = re.sub(r'\+\s*$', '|| ', re.sub(r'(?<!\w)[Nn]$', '', s))
        if i:
            s = re.sub(r'^\s*\+', ' ||', s)
        parts[i] = s.replace(';', '\0')
    out = []
    for st in ''.join(parts).split('\0'):
        m = re.search(r'(?i)\bTOP\s*\(?\s*(\d+)\s*\)?', st)
        if m:
            st = st[:m.start()] + st[m.end():] + ' LIMIT ' + m.group(1)
        if st.strip():
            out.append(st)
    return out


bv = lambda s: bytes([len(s)]) + s.encode('utf-16le')
us = lambda s: struct.pack('<H', len(s)) + s.encode('utf-16le')
tok = lambda t, b: bytes([t]) + struct.pack('<H', len(b)) + b
done = lambda t, status, cmd, n: struct.pack('<BHHQ', t, status, cmd, n)
env = lambda k, new, old: tok(0xE3, bytes([k]) + new + old)
error = lambda m: tok(0xAA, struct.pack('<iBB', 50000, 1, 16) + us(m) + bv('fxc') + bv('') + struct.pack('<i', 1))


def column(name, vals):
    nn = [v for v in vals if v is not None]
    t = TYPES.get(name.lower()) or ('bin' if any(isinstance(v, bytes) for v in nn) else
                                    'str' if not nn or any(isinstance(v, str) for v in nn) else
                                    'f8' if any(isinstance(v, float) for v in nn) else 'i4')
    try:
        vals = [None if v is None else CONV[t](v) for v in vals]
    except (ValueError, TypeError):
        t, vals = 'str', [None if v is None else str(v) for v in vals]
    if t == 'i4' and any(v is not None and not -2 ** 31 <= v < 2 ** 31 for v in vals):
        t = 'i8'
    return t, vals


def enc(t, v):
    if v is None:
        return b'\xff\xff' if t in ('str', 'bin') else b'\x00'
    if t in ('str', 'bin'):
        b = v[:4000].encode('utf-16le') if t == 'str' else v[:8000]
        return struct.pack('<H', len(b)) + b
    if t == 'dt':
        d = v - datetime.datetime(1900, 1, 1)
        return b'\x08' + struct.pack('<iI', d.days, round((d.seconds + d.microseconds / 1e6) * 300))
    return struct.pack(*{'i4': ('<Bi', 4), 'i8': ('<Bq', 8), 'bit': ('<BB', 1), 'f8': ('<Bd', 8)}[t], v)


def run(sql, params, rpc):
    """Runs a batch; answers its result sets, DONE tokens and an ERROR token for a failing statement."""
    out, sts, dt = b'', tsql(sql), 0xFF if rpc else 0xFD
    with LOCK:
        for i, st in enumerate(sts):
            more = 1 if rpc or i + 1 < len(sts) else 0
            try:
                cur = DB.execute(st, params)
                if cur.description is None:
                    out += done(dt, 0x10 | more, 0xC3, max(cur.rowcount, 0))
                    continue
                rows = cur.fetchall()
                cols = [column(d[0], [r[j] for r in rows]) for j, d in enumerate(cur.description)]
                out += b'\x81' + struct.pack('<H', len(cols)) + b''.join(
                    struct.pack('<IH', 0, 1) + TYPEINFO[t] + bv(d[0] if re.fullmatch(r'\w+', d[0]) else '')
                    for (t, _), d in zip(cols, cur.description))
                out += b''.join(b'\xd1' + b''.join(enc(c[0], c[1][j]) for c in cols) for j in range(len(rows)))
                out += done(dt, 0x10 | more, 0xC1, len(rows))
            except Exception as e:
                out += error(str(e)) + done(dt, 0x02 | more, 0, 0)
                break
    if rpc:
        return out + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0, 0xE0, 0)
    return out or done(0xFD, 0, 0, 0)


def value(d, p):
    """One RPC parameter value (TYPE_INFO + data) at d[p] -> (value, next position)."""
    t = d[p]
    p += 1
    if t in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5, 0xAD):
        mx, = struct.unpack_from('<H', d, p)
        p += 7 if t in (0xE7, 0xA7, 0xEF, 0xAF) else 2
        if mx == 0xFFFF:
            n, = struct.unpack_from('<Q', d, p)
            if n == 2 ** 64 - 1:
                return None, p + 8
            p, b = p + 8, b''
            while True:
                n, = struct.unpack_from('<I', d, p)
                if not n:
                    p += 4
                    break
                b, p = b + d[p + 4:p + 4 + n], p + 4 + n
        else:
            n, = struct.unpack_from('<H', d, p)
            if n == 0xFFFF:
                return None, p + 2
            b, p = d[p + 2:p + 2 + n], p + 2 + n
        return (b.decode('utf-16le') if t in (0xE7, 0xEF) else b.decode('cp1252') if t in (0xA7, 0xAF) else b), p
    scale = d[p + 2] if t in (0x6A, 0x6C) else 0
    p += 3 if t in (0x6A, 0x6C) else 1
    n = d[p]
    b, p = d[p + 1:p + 1 + n], p + 1 + n
    if not n:
        return None, p
    if t == 0x6F:
        days, ticks = struct.unpack('<iI', b)
        return (datetime.datetime(1900, 1, 1) + datetime.timedelta(days, ticks / 300)).strftime('%Y-%m-%d %H:%M:%S'), p
    if t in (0x6A, 0x6C):
        v = int.from_bytes(b[1:], 'little') * (1 if b[0] else -1)
        return (v / 10 ** scale if scale else v), p
    if t == 0x6D:
        return struct.unpack('<d' if n == 8 else '<f', b)[0], p
    return int.from_bytes(b, 'little', signed=True), p


class Tds(socketserver.BaseRequestHandler):
    def read(self, n):
        b = b''
        while len(b) < n:
            c = self.request.recv(n - len(b))
            if not c:
                raise EOFError
            b += c
        return b

    def send(self, payload):
        for i in range(0, len(payload), 4088):
            chunk = payload[i:i + 4088]
            self.pid = (self.pid + 1) % 256
            self.request.sendall(struct.pack('>BBHHBB', 4, i + 4088 >= len(payload), len(chunk) + 8, 51, self.pid, 0) + chunk)

    def handle(self):
        self.pid = 0
        try:
            while True:
                data = b''
                while True:
                    h = self.read(8)
                    data += self.read(struct.unpack('>H', h[2:4])[0] - 8)
                    if h[1] & 1:
                        break
                self.reply(h[0], data)
        except (EOFError, ConnectionError):
            pass

    def reply(self, typ, d):
        if typ == 0x12:  # PRELOGIN: version, encryption not supported, instance, thread id, MARS
            opts, head, body = ((0, b'\x0f\x00\x07\xd0\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')), b'', b''
            for t, v in opts:
                head, body = head + struct.pack('>BHH', t, 26 + len(body), len(v)), body + v
            self.send(head + b'\xff' + body)
        elif typ == 0x10:  # LOGIN7: any login
            self.send(env(1, bv('fxc'), bv('master')) + env(7, b'\x05' + COLL, b'\x00') + env(4, bv('4096'), bv('4096'))
                      + tok(0xAD, b'\x01\x74\x00\x00\x04' + bv('Microsoft SQL Server') + b'\x0f\x00\x07\xd0') + done(0xFD, 0, 0, 0))
        elif typ == 1:
            self.send(run(d[struct.unpack_from('<I', d)[0]:].decode('utf-16le'), {}, False))
        elif typ == 3:
            p = struct.unpack_from('<I', d)[0]
            n, = struct.unpack_from('<H', d, p)
            proc, p = (struct.unpack_from('<H', d, p + 2)[0], p + 4) if n == 0xFFFF else (d[p + 2:p + 2 + 2 * n].decode('utf-16le'), p + 2 + 2 * n)
            p += 2
            params = []
            while p < len(d):
                n = d[p]
                name = d[p + 1:p + 1 + 2 * n].decode('utf-16le')
                v, p = value(d, p + 2 + 2 * n)
                params.append((name, v))
            if proc == 10 or str(proc).lower().endswith('sp_executesql'):
                self.send(run(params[0][1], {k[1:]: v for k, v in params[2:]}, True))
            else:
                self.send(error('Unknown procedure %s' % proc) + done(0xFE, 2, 0, 0))
        elif typ == 6:  # attention
            self.send(done(0xFD, 0x20, 0, 0))


# --- HTTP: SOAP services and page images ---
GIF = b'GIF89a\x01\x00\x01\x00\x80\x00\x00\xff\xff\xff\x00\x00\x00,\x00\x00\x00\x00\x01\x00\x01\x00\x00\x02\x02D\x01\x00;'
# A one-page 1x1 blank TIFF (fax resolution 204x196).
TIF = (b'II*\x00' + struct.pack('<IH', 8, 11) + b''.join(struct.pack('<HHII', t, y, 1, v) for t, y, v in (
    (256, 3, 1), (257, 3, 1), (258, 3, 1), (259, 3, 1), (262, 3, 0), (273, 4, 162), (278, 3, 1), (279, 4, 1),
    (282, 5, 146), (283, 5, 154), (296, 3, 2))) + struct.pack('<5I', 0, 204, 1, 196, 1) + b'\x00')
local = lambda tag: tag.rsplit('}', 1)[-1]
fields = lambda el: {local(c.tag): c.text or '' for c in el}


def q(sql, *args):
    with LOCK:
        return DB.execute(sql, args).fetchone()


def ins(table, **kw):
    return DB.execute('INSERT INTO %s (%s) VALUES (%s)' % (table, ','.join(kw), ','.join('?' * len(kw))), tuple(kw.values())).lastrowid


class Http(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self, code, body, ctype):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path.lower().startswith('/deliverypage.aspx'):
            self.answer(200, GIF, 'image/gif')
        else:
            self.answer(404, b'', 'text/plain')

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        try:
            op = next(e for e in ET.fromstring(body).iter() if local(e.tag) == 'Body')[0]
            res, code = getattr(self, 'op_' + local(op.tag))({local(c.tag): c for c in op}), 200
            res = '<%sResponse xmlns="http://tempuri.org/">%s</%sResponse>' % (local(op.tag), res, local(op.tag))
        except Exception as e:
            res, code = '<s:Fault><faultcode>s:Server</faultcode><faultstring>%s</faultstring></s:Fault>' % escape(repr(e)), 500
        self.answer(code, ('<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/">'
                           '<s:Body>%s</s:Body></s:Envelope>' % res).encode(), 'text/xml; charset=utf-8')

    def op_AuthenticateGateway(self, a):
        key = a['email'].text or ''
        r = q({'2': 'SELECT xUserID FROM fxtb_Users WHERE xUserName = ? COLLATE NOCASE',
               '1': 'SELECT c.xUserID FROM fxtb_Contacts c JOIN fxtb_Contact_Addresses a ON a.xContactID = c.xContactID '
                    'WHERE c.xIsSelfContact = 1 AND a.xAddressTypeID = 1 AND a.xDisplayAddress = ? COLLATE NOCASE'}
              .get(a['gType'].text, 'SELECT 0 WHERE ? IS NULL'), key)
        return '<AuthenticateGatewayResult>%d</AuthenticateGatewayResult>' % (r[0] if r else 0)

    def op_AuthenticateUser(self, a):
        r = q('SELECT xUserID FROM fxtb_Users WHERE xUserName = ? AND xPassword = ?', a['userName'].text, a['password'].text)
        return '<AuthenticateUserResult>%d</AuthenticateUserResult>' % (r[0] if r else 0)

    def op_GetMessageDetails(self, a):
        names = ('MessageNo', 'Subject', 'CreatedDate', 'Status', 'PageCount', 'RemoteCSID', 'Tracking', 'BarCodes')
        r = q("SELECT xMsgNo, xSubject, xCrDate, fxfn_msg_LSS_info_get(xMessageID, 0), fxfn_Msg_TopXsactPageCount_get(xMessageID), "
              "(SELECT xRemoteCSID FROM fxtb_Messages_Transacts t WHERE t.xMessageID = m.xMessageID LIMIT 1), "
              "fxfn_Msg_Tracking_Concat(xMessageID), (SELECT group_concat(xBarcodeValue, ', ') FROM fxtb_messages_barcodes b "
              "WHERE b.xMessageID = m.xMessageID) FROM fxtb_Messages m WHERE xMessageID = ?", a['messageID'].text) or ()
        x = '<Message>%s</Message>' % ''.join('<%s>%s</%s>' % (n, escape(str(v if v is not None else '')), n) for n, v in zip(names, r))
        return '<GetMessageDetailsResult>%s</GetMessageDetailsResult>' % escape(x)

    def op_DownloadMessageByte(self, a):
        if not q('SELECT 1 FROM fxtb_Messages WHERE xMessageID = ?', a['messageID'].text):
            return '<DownloadMessageByteResult>Message not found</DownloadMessageByteResult>'
        return '<DownloadMessageByteResult /><buffer>%s</buffer>' % base64.b64encode(TIF).decode()

    def op_Send(self, a):
        v = {k: e.text or '' for k, e in a.items()}
        items = lambda k: list(a[k]) if k in a else []
        t, docs = now(), items('documents')
        pages = max(1, len(docs))
        with LOCK:
            mid = DB.execute('SELECT MAX(xMessageID) + 1 FROM fxtb_Messages').fetchone()[0]
            ins('fxtb_Messages', xMessageID=mid, xMsgNo='FX-%d' % mid, xUserID=v['userID'], xMsgTypeID=1,
                xDomainID=DB.execute('SELECT xDomainID FROM fxtb_Users WHERE xUserID = ?', (v['userID'],)).fetchone()[0],
                xSenderName=v['senderName'], xSenderCompName=v['senderCompName'], xSubject=v['subject'], xNote=v['note'],
                xBillingCode=v['billingCode'], xPriority=v['priority'], xIsOnHold=v['isOnHold'] == 'true', xCrDate=t,
                xScheduleDate=v['scheduleDate'] or t, xCompleteDate=t)
            ins('fxtb_Messages_Owners', xMessageID=mid, xUserID=v['userID'], xFolderID=1001, xIsDeleted=0)
            for d in map(fields, docs):
                ins('fxtb_Messages_Docs', xMessageID=mid, xDocName=d.get('FileName'), xIsMerge=d.get('IsMerge') == 'true',
                    xDocType=d.get('DocType'), xAttachSourcePath=d.get('AttachSourcePath'))
            for i, el in enumerate(items('recipients'), 1):
                r = fields(el)
                x = ins('fxtb_Messages_Transacts', xMessageID=mid, xMsgTransactSeq=i, xCrDate=t, xTransactStatus=0, xMsgCompleteDate=t,
                        xTransactAsTypeID=1, xRecpCompName=r.get('CompanyName'), xRecpName=r.get('Name'), xMsgDisplayAddr=r.get('DisplayAddr'),
                        xAddressTypeID=r.get('AddressType'), xFaxDialString=r.get('CanonicalAddr'), xIsNotifyTransaction=0,
                        xAttemptCount=1, xPageCount=pages, xPageSent=pages, xTransmitTime=0, xErrID=0, xRemoteCSID=r.get('DisplayAddr'))
                for n in (fields(e) for e in el.iter() if local(e.tag) == 'OBNotify'):
                    ins('fxtb_Messages_Transacts', xParentMsgTransactID=x, xMessageID=mid, xCrDate=t, xTransactStatus=0, xTransactAsTypeID=2,
                        xMsgDisplayAddr=n.get('DisplayAddress'), xFaxDialString=n.get('CanonicalAddress'), xAddressTypeID=1,
                        xIsNotifyTransaction=1)
            for r in map(fields, items('trackings')):
                ins('fxtb_Messages_Tracking', xMessageID=mid, xDisplayLabel=r.get('DisplayLabel'), xTrackValue=r.get('TrackValue'))
        return '<SendResult>%d</SendResult>' % mid


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = daemon_threads = True


if __name__ == '__main__':
    tds = Server(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 1433), Tds)
    threading.Thread(target=tds.serve_forever, daemon=True).start()
    http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 80), Http).serve_forever()

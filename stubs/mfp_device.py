#!/usr/bin/env python3
# Stand-in for the MFP (OSA device). It serves the appweb JSONP calls the pages make (mfpcommon/,
# the scan path, mfpprint/), does scan and print jobs as the device would (fetches GetJobParams,
# hands the scanned file over, posts the OSA Event SOAP call to MfpSink.asmx, downloads what it
# prints) and acts as the panel browser: every other request goes on to the application with the
# panel's headers. /_stub/login, /_stub/logout and /_stub/jobs let tests drive and inspect it.
import argparse, http.client, itertools, json, os, struct, threading, time, urllib.parse, urllib.request, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
ap = argparse.ArgumentParser()
for name, env, default in (('port', 'MFP_PORT', '8081'), ('app', 'MFP_APP', 'http://127.0.0.1:8080'),
                           ('device-id', 'MFP_DEVICE_ID', 'MFP0001'), ('smb-dir', 'MFP_SMB_DIR', None),
                           ('ftp-dir', 'MFP_FTP_DIR', None),
                           ('printed-dir', 'MFP_PRINTED_DIR', os.path.join(HERE, '.printed'))):
    ap.add_argument('--' + name, default=os.environ.get(env, default))
A = ap.parse_args()
APP = urllib.parse.urlsplit(A.app)
SELF = 'http://127.0.0.1:%s' % A.port
UA = 'Mozilla/5.0 (OpenSystems; product-family="37"; OSA)'
DATA = json.load(open(os.path.join(HERE, 'mfp_device.json')))
JOBS, USER, LOCK, IDS = {}, {}, threading.Lock(), itertools.count(1)
OSA = 'urn:schemas-sc-jp:mfp:osa-1-1'
EVENT = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"'
         ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:osa="%s"><soap:Body>'
         '<osa:Event generic="1.0" product-family="37" product-version="4.0" operation-version="1.1"><osa:event-data>'
         '<osa:details xsi:type="osa:DETAILS_ON_FILE_TRANSFERRED_TYPE"><osa:filename>%%s</osa:filename>'
         '<osa:result>true</osa:result></osa:details><osa:device-info uuid="%%s"/></osa:event-data></osa:Event>'
         '</soap:Body></soap:Envelope>' % OSA)


def local(e):
    return e.tag.split('}')[-1]


def app_setting(key):
    web_config = os.path.join(HERE, '..', 'WelsaRix', 'src', 'Web.config')
    return next((e.get('value') for e in ET.parse(web_config).iter() if local(e) == 'add' and e.get('key') == key), None)


def tiff():
    tags = [(256, 3, 1), (257, 3, 1), (258, 3, 1), (259, 3, 1), (262, 3, 0), (273, 4, 174), (277, 3, 1),
            (278, 3, 1), (279, 4, 1), (282, 5, 158), (283, 5, 166), (296, 3, 2)]
    return (b'II*\0' + struct.pack('<IH', 8, len(tags)) + b''.join(struct.pack('<HHII', t, k, 1, v) for t, k, v in tags)
            + struct.pack('<5I', 0, 200, 1, 200, 1) + b'\0')


def pdf():
    out, offs = b'%PDF-1.4\n', []
    for i, o in enumerate((b'<</Type/Catalog/Pages 2 0 R>>', b'<</Type/Pages/Kids[3 0 R]/Count 1>>',
                           b'<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]>>'), 1):
        offs.append(len(out))
        out += b'%d 0 obj\n%s\nendobj\n' % (i, o)
    return (out + b'xref\n0 4\n0000000000 65535 f \n' + b''.join(b'%010d 00000 n \n' % o for o in offs)
            + b'trailer\n<</Size 4/Root 1 0 R>>\nstartxref\n%d\n%%%%EOF\n' % len(out))


# 1x1 grey baseline JPEG: one quantisation table, one-code DC and AC tables, a single block.
JPEG = (b'\xff\xd8\xff\xdb\0\x43\0' + b'\1' * 64 + b'\xff\xc0\0\x0b\x08\0\1\0\1\1\1\x11\0'
        + b''.join(b'\xff\xc4\0\x14' + c + b'\1' + b'\0' * 16 for c in (b'\0', b'\x10'))
        + b'\xff\xda\0\x08\1\1\0\0\x3f\0\x3f\xff\xd9')


def settable(kind):
    props = [{'value': v, 'appInfo': [{'name': k, 'Value': x} for k, x in extra.items()] if isinstance(extra, dict) else None,
              'allowedValueList': extra if isinstance(extra, list) else None, 'sysname': name, 'isType': t,
              'minOccurs': None, 'maxOccurs': None} for name, (t, v, extra) in DATA[kind].items()]
    return {'JobSettableElementsResponse': {'xmldocout': {'fileId': None, 'deviceinfo': None, 'metadata': None, 'complex': [
        {'property': props, 'sysname': kind, 'isType': None, 'minOccurs': None, 'maxOccurs': None}]},
        'generic': '1.0', 'productfamily': '37', 'productversion': '4.0', 'operationversion': '1.1'}}


def execute(kind, q):
    if not q.get('paramsurl'):
        return {'error': 'INVALIDARGS'}
    key = urllib.parse.parse_qs(urllib.parse.urlsplit(q['paramsurl']).query).get('key', [A.device_id])[0]
    job = {'jobId': str(next(IDS)), 'kind': kind, 'status': 'QUEUED', 'paramsurl': q['paramsurl'], 'device': key}
    JOBS[job['jobId']] = job
    threading.Thread(target=run, args=(job,), daemon=True).start()
    return {'jobId': job['jobId']}


def set_status(job, status, **kw):
    with LOCK:
        if job['status'] == 'CANCELED':
            return False
        job.update(status=status, **kw)
        return True


def run(job):
    time.sleep(0.2)
    try:
        root = ET.fromstring(urllib.request.urlopen(job['paramsurl'], timeout=60).read())
        if local(root) != 'SetJobElements':
            raise ValueError('root ' + root.tag)
        params = {}
        for e in root.iter():
            n, v = e.get('sys-name'), e.text or ''
            if local(e) == 'property' and n:
                params[n] = (params[n] if isinstance(params[n], list) else [params[n]]) + [v] if n in params else v
        job['params'] = params
    except Exception as ex:
        return set_status(job, 'ERROR', error='INVALIDARGS', detail=repr(ex))
    if not set_status(job, 'STARTED'):
        return
    time.sleep(0.8)
    if not set_status(job, 'STARTED', busy=True):
        return
    try:
        (scan if job['kind'] == 'scan' else print_job)(job, params)
        set_status(job, 'FINISHED')
    except Exception as ex:
        set_status(job, 'ERROR', error='OCCURRED', detail=repr(ex))


def post(url, body, ctype, **headers):
    req = urllib.request.Request(url, body, dict(headers, **{'Content-Type': ctype}))
    with urllib.request.urlopen(req, timeout=120) as r:
        r.read()
        return r.status


def scan(job, p):
    fmt = p.get('FileFormat', '')
    ext, data = {'tiff': ('.tif', tiff()), 'jpeg': ('.jpg', JPEG), 'xps': ('.xps', b'XPS')}.get(fmt, ('.pdf', pdf()))
    name = job['file'] = p['FileName'] + ext
    proto = p.get('TransferProtocol')
    folder = ((A.ftp_dir or app_setting('FtpRoot')) if p.get('FtpHost') else
              (A.smb_dir or app_setting('SmbSharedFolderPath')) if proto == 'smb' else None)
    if folder:
        os.makedirs(folder, exist_ok=True)
        with open(os.path.join(folder, name), 'wb') as f:
            f.write(data)
        job['transfer'] = os.path.join(folder, name)
    elif proto == 'http':
        b = uuid.uuid4().hex
        job['transfer'] = post(p['HttpUrl'], b'--%s\r\nContent-Disposition: form-data; name="file"; filename="%s"\r\n'
                               b'Content-Type: application/octet-stream\r\n\r\n%s\r\n--%s--\r\n'
                               % (b.encode(), name.encode(), data, b.encode()), 'multipart/form-data; boundary=' + b)
    else:
        raise ValueError('no transfer settings')
    if p.get('filetransferredUrl'):
        job['event'] = post(p['filetransferredUrl'], (EVENT % (escape(name), escape(job['device']))).encode(),
                            'text/xml; charset=utf-8', SOAPAction='"%s/Event"' % OSA)


def print_job(job, p):
    data = urllib.request.urlopen(p['HttpUrl'], timeout=60).read()
    os.makedirs(A.printed_dir, exist_ok=True)
    job['file'] = os.path.join(A.printed_dir, os.path.basename(p.get('FileName') or 'print'))
    with open(job['file'], 'wb') as f:
        f.write(data)
    with open(os.path.join(A.printed_dir, 'print.log'), 'a') as f:
        f.write(json.dumps({'jobId': job['jobId'], 'file': job['file'], 'bytes': len(data), 'settings': p}) + '\n')


def appweb(app, op, q):
    if app == 'mfpcommon':
        return {'GetDeviceSettings': {'PostScriptEnabled': 'true', 'XpsEnabled': 'true', 'ProductFamily': '37'},
                'GetLoginUser': USER}.get(op)
    kind = 'print' if app == 'mfpprint' else 'scan'
    if op == 'GetJobSettableElements':
        return settable(kind)
    if op == 'ExecuteJob':
        return execute(kind, q)
    if op not in ('GetJobStatus', 'CancelJob'):
        return None
    job = JOBS.get(q.get('jobid'))
    if not job:
        return {'error': 'INVALIDARGS'}
    with LOCK:
        if op == 'CancelJob':
            if job['status'] not in ('QUEUED', 'STARTED') or job.get('busy'):
                return {'error': 'ACTIONNOTSUPPORTED'}
            job['status'] = 'CANCELED'
        return {k: job[k] for k in ('jobId', 'status', 'error') if k in job}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        u = urllib.parse.urlsplit(self.path)
        q = {k: v[0] for k, v in urllib.parse.parse_qs(u.query).items()}
        seg = u.path.strip('/').split('/')
        if seg[0] == '_stub' and len(seg) == 2:
            if seg[1] in ('login', 'logout'):
                USER.clear()
                if seg[1] == 'login':
                    USER.update((k, q.get(k, '')) for k in ('loginName', 'domainName', 'emailAddress', 'employeeID'))
                return self.reply(200, json.dumps(USER), 'application/json')
            if seg[1] == 'jobs':
                return self.reply(200, json.dumps(list(JOBS.values())), 'application/json')
        r = appweb(seg[0], seg[1], q) if len(seg) == 3 and seg[2] == 'v1' else None
        if r is not None:
            return self.reply(200, '%s(%s);' % (q.get('callback', 'callback'), json.dumps(r, separators=(',', ':'))),
                              'application/javascript')
        self.proxy()

    do_POST = do_GET

    def reply(self, code, body, ctype):
        body = body.encode()
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def proxy(self):
        n = int(self.headers.get('Content-Length') or 0)
        body = self.rfile.read(n) if n else None
        skip = ('host', 'connection', 'keep-alive', 'proxy-connection', 'transfer-encoding', 'content-length',
                'user-agent', 'x-bc-resolution', 'x-deviceid', 'x-wa-port', 'x-uisessionid')
        h = {k: v for k, v in self.headers.items() if k.lower() not in skip}
        h.update({'Host': APP.netloc, 'User-Agent': UA, 'X-DeviceId': self.headers.get('X-DeviceId') or A.device_id,
                  'X-WA-Port': str(A.port), 'X-UISessionId': 'UI0001'})
        try:
            c = http.client.HTTPConnection(APP.hostname, APP.port, timeout=300)
            c.request(self.command, self.path, body, h)
            r = c.getresponse()
            data = r.read()
        except OSError as ex:
            return self.reply(502, repr(ex), 'text/plain')
        self.send_response(r.status, r.reason)
        for k, v in r.getheaders():
            if k.lower() not in ('connection', 'keep-alive', 'transfer-encoding', 'content-length', 'server', 'date'):
                self.send_header(k, v.replace(A.app.rstrip('/'), SELF) if k.lower() == 'location' else v)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(A.port)), Handler).serve_forever()

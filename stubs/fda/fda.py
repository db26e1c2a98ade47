#!/usr/bin/env python3
"""Stand-in for the drug supervision authority's SOAP 1.1 web service (FDAService.asmx).

Not the real service: a small local server for running and testing the program here. It answers
Login, PurchaseRecordsImport, SaleRecordsImport and StoragesImport (document/literal, namespace
http://tempuri.org/), checks users against users.xml beside it and keeps each received table as
an XML file in the received folder.
usage: fda.py [port] [received-folder]
"""
import datetime
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = 'http://tempuri.org/'
SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
DIFFGRAM = '{urn:schemas-microsoft-com:xml-diffgram-v1}diffgram'
HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
RECEIVED = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, 'received')
USERS = [{f.tag: f.text for f in u} for u in ET.parse(os.path.join(HERE, 'users.xml')).getroot()]


class Fault(Exception):
    pass


def param(op, name):
    node = op.find('{%s}%s' % (NS, name))
    return None if node is None else node.text


def login(op):
    for u in USERS:
        if u['UserID'] == param(op, 'UserID') and u['Password'] == param(op, 'Password'):
            return '<UnitID>%s</UnitID><UnitName>%s</UnitName>' % (escape(u['UnitID']), escape(u['UnitName']))
    raise Fault('用户名或密码错误')


def import_rows(op, dated):
    unit = param(op, 'UnitID')
    if not any(u['UserID'] == param(op, 'UserID') and u['UnitID'] == unit for u in USERS):
        raise Fault('用户与单位不符,拒绝接收数据')
    table = param(op, 'TableName')
    diffgram = op.find('{%s}ds/%s' % (NS, DIFFGRAM))
    rows = [] if diffgram is None or len(diffgram) == 0 else list(diffgram[0].iter(table))
    day = param(op, 'ImportDate')[:10] if dated else datetime.date.today().isoformat()
    root = ET.Element('NewDataSet')
    for row in rows:
        item = ET.SubElement(root, table)
        for cell in row:
            ET.SubElement(item, cell.tag.split('}')[-1]).text = cell.text
    os.makedirs(RECEIVED, exist_ok=True)
    ET.ElementTree(root).write(os.path.join(RECEIVED, '%s_%s_%s.xml' % (unit, table, day)), encoding='utf-8', xml_declaration=True)
    return str(len(rows))


OPERATIONS = {
    'Login': login,
    'PurchaseRecordsImport': lambda op: import_rows(op, True),
    'SaleRecordsImport': lambda op: import_rows(op, True),
    'StoragesImport': lambda op: import_rows(op, False),
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        status = 200
        try:
            if self.path.split('?')[0] != '/FDAService.asmx':
                raise Fault('No such service: ' + self.path)
            op = ET.fromstring(body).find('{%s}Body' % SOAP)[0]
            name = op.tag.split('}')[-1]
            if op.tag != '{%s}%s' % (NS, name) or name not in OPERATIONS:
                raise Fault('Unknown operation: ' + op.tag)
            result = OPERATIONS[name](op)
            inner = '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>' % (name, NS, name, result, name, name)
        except Fault as f:
            status = 500
            inner = '<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(f))
        answer = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, inner)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()

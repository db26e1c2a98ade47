#!/usr/bin/env python3
"""Stand-in for the enterprise's Microsoft SQL Server.

Not the real server: a small local server that speaks enough TDS for System.Data.SqlClient to log in
and run a SQL batch, with sqlite3 as its engine and sample.sql beside it as its data. A column
holding only whole numbers comes back as BIGINT, any other as NVARCHAR; an SQL error comes back as an
error token carrying sqlite's message.
usage: tds.py [port] [user] [password] [database]
"""
import os
import socketserver
import sqlite3
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
DEFAULTS = ['1433', 'sa', 'dts123', 'DrugStore']  # the shipped Config.xml's values
PORT, USER, PASSWORD, DATABASE = sys.argv[1:5] + DEFAULTS[len(sys.argv[1:5]):]


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(status=0, rows=0):
    return b'\xfd' + struct.pack('<HHQ', status, 0, rows)


def error(number, klass, message):
    body = struct.pack('<IBB', number, 1, klass) + us_varchar(message) + b_varchar('stub') + b_varchar('') + struct.pack('<I', 1)
    return b'\xaa' + struct.pack('<H', len(body)) + body + done(0x02)


def login_ack():
    body = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('Microsoft SQL Server') + bytes([16, 0, 0, 0])
    return b'\xad' + struct.pack('<H', len(body)) + body + done()


def result(cursor):
    columns = [c[0] for c in cursor.description or []]
    if not columns:
        return done(0x10, max(cursor.rowcount, 0))
    rows = cursor.fetchall()
    numeric = [any(type(r[i]) is int for r in rows) and all(r[i] is None or type(r[i]) is int for r in rows) for i in range(len(columns))]
    out = b'\x81' + struct.pack('<H', len(columns))
    for name, number in zip(columns, numeric):
        kind = b'\x26\x08' if number else b'\xe7' + struct.pack('<H', 8000) + bytes([0x09, 0x04, 0xd0, 0x00, 0x34])
        out += struct.pack('<IH', 0, 0x0001) + kind + b_varchar(name)
    for row in rows:
        out += b'\xd1'
        for value, number in zip(row, numeric):
            if number:
                out += b'\x00' if value is None else b'\x08' + struct.pack('<q', value)
            else:
                out += b'\xff\xff' if value is None else struct.pack('<H', len(str(value)) * 2) + str(value).encode('utf-16-le')
    return out + done(0x10, len(rows))


def login_fields(payload):
    def field(offset):
        start, length = struct.unpack_from('<HH', payload, offset)
        return payload[start:start + 2 * length]
    password = bytes((((b ^ 0xa5) << 4) & 0xf0) | ((b ^ 0xa5) >> 4) for b in field(44))
    return field(40).decode('utf-16-le'), password.decode('utf-16-le'), field(68).decode('utf-16-le')


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        data, last = b'', False
        while not last:
            header = self.read(8)
            if not header:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            data += self.read(length - 8)
            last = status & 0x01
        return kind, data

    def read(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                return b''
            buf += chunk
        return buf

    def send(self, data):
        chunks = [data[i:i + 4088] for i in range(0, len(data), 4088)] or [b'']
        for i, chunk in enumerate(chunks):
            last = 1 if i == len(chunks) - 1 else 0
            self.request.sendall(struct.pack('>BBHHBB', 0x04, last, len(chunk) + 8, 0, i + 1, 0) + chunk)

    def handle(self):
        db = sqlite3.connect(':memory:')
        with open(os.path.join(HERE, 'sample.sql'), encoding='utf-8') as f:
            db.executescript(f.read())
        while True:
            kind, payload = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                options = [(0x00, b'\x10\x00\x00\x00\x00\x00'), (0x01, b'\x02'), (0x02, b'\x00'), (0x04, b'\x00')]
                offset, head, body = 5 * len(options) + 1, b'', b''
                for token, value in options:
                    head += struct.pack('>BHH', token, offset + len(body), len(value))
                    body += value
                self.send(head + b'\xff' + body)
            elif kind == 0x10:
                if login_fields(payload) != (USER, PASSWORD, DATABASE):
                    self.send(error(18456, 14, "Login failed for user '%s'." % login_fields(payload)[0]))
                    return
                self.send(login_ack())
            elif kind == 0x01:
                sql = payload[struct.unpack_from('<I', payload)[0]:].decode('utf-16-le')
                try:
                    self.send(result(db.execute(sql)))
                except sqlite3.Error as e:
                    self.send(error(50000, 16, str(e)))
            else:
                self.send(error(50000, 16, 'Unsupported request type %d' % kind))


if __name__ == '__main__':
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(('127.0.0.1', int(PORT)), Handler).serve_forever()

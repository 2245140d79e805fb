#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server on this machine: a small TDS server on 127.0.0.1 that hands each
statement to SQLite, one file per database (NAME.sqlite in the data folder). It takes any user and
password and speaks no TLS. Besides SQLite's own SQL it knows CREATE DATABASE [name] and DB_ID(name).
Usage: python3 tds_server.py [--port 1433] [--data DIR]"""
import argparse
import os
import re
import socketserver
import sqlite3
import struct

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def token(kind, body):
    return bytes([kind]) + struct.pack('<H', len(body)) + body


def done(kind, status, command=0, count=0):
    return struct.pack('<BHHQ', kind, status, command, count)


def error(message, number):
    return token(0xAA, struct.pack('<iBB', number, 1, 16) + us_varchar(message) + b_varchar('tds_server')
                 + b_varchar('') + struct.pack('<i', 1))


def results(cursor, rows):
    kinds = []
    for i in range(len(cursor.description)):
        values = [row[i] for row in rows if row[i] is not None]
        kinds.append('f' if any(isinstance(v, float) for v in values) else
                     'i' if values and all(isinstance(v, int) for v in values) else 's')
    out = b'\x81' + struct.pack('<H', len(kinds))
    for column, kind in zip(cursor.description, kinds):
        type_info = {'i': b'\x26\x08', 'f': b'\x6d\x08', 's': b'\xe7\x40\x1f' + COLLATION}[kind]
        out += struct.pack('<IH', 0, 1) + type_info + b_varchar(column[0])
    for row in rows:
        out += b'\xd1'
        for value, kind in zip(row, kinds):
            if kind == 's':
                data = None if value is None else str(value).encode('utf-16-le')
                out += b'\xff\xff' if data is None else struct.pack('<H', len(data)) + data
            elif value is None:
                out += b'\x00'
            else:
                out += b'\x08' + (struct.pack('<q', value) if kind == 'i' else struct.pack('<d', float(value)))
    return out


def read_params(data, pos):
    """The RPC parameters: [(name, value)], as SqlClient sends them."""
    params = []
    while pos < len(data):
        length = data[pos]
        name = data[pos + 1:pos + 1 + 2 * length].decode('utf-16-le')
        kind = data[pos + 2 + 2 * length]
        pos += 3 + 2 * length
        if kind == 0xE7:
            max_length = struct.unpack_from('<H', data, pos)[0]
            pos += 7
            if max_length == 0xFFFF:
                total = struct.unpack_from('<Q', data, pos)[0]
                pos += 8
                raw = b''
                while total != 0xFFFFFFFFFFFFFFFF:
                    chunk = struct.unpack_from('<I', data, pos)[0]
                    raw, pos = raw + data[pos + 4:pos + 4 + chunk], pos + 4 + chunk
                    if chunk == 0:
                        break
                value = None if total == 0xFFFFFFFFFFFFFFFF else raw.decode('utf-16-le')
            else:
                size = struct.unpack_from('<H', data, pos)[0]
                value = None if size == 0xFFFF else data[pos + 2:pos + 2 + size].decode('utf-16-le')
                pos += 2 + (0 if size == 0xFFFF else size)
        elif kind in (0x26, 0x68, 0x6D):
            size = data[pos + 1]
            raw = data[pos + 2:pos + 2 + size]
            pos += 2 + size
            value = None if size == 0 else (
                int.from_bytes(raw, 'little', signed=True) if kind == 0x26 else
                bool(raw[0]) if kind == 0x68 else struct.unpack('<d' if size == 8 else '<f', raw)[0])
        elif kind in (0x6A, 0x6C):
            scale, size = data[pos + 2], data[pos + 3]
            value = None
            if size:
                number = int.from_bytes(data[pos + 5:pos + 4 + size], 'little')
                whole, rest = divmod(number, 10 ** scale)
                value = (whole if rest == 0 else number / 10 ** scale) * (1 if data[pos + 4] == 1 else -1)
            pos += 4 + size
        else:
            raise ValueError('parameter type 0x%02X is not handled' % kind)
        params.append((name, value))
    return params


class Session(socketserver.BaseRequestHandler):
    def setup(self):
        self.db = None

    def path(self, name):
        return os.path.join(self.server.data, name + '.sqlite')

    def receive(self, size):
        data = b''
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                raise ConnectionError
            data += chunk
        return data

    def message(self):
        kind, data = None, b''
        while True:
            header = self.receive(8)
            kind, data = header[0], data + self.receive(struct.unpack('>H', header[2:4])[0] - 8)
            if header[1] & 1:
                return kind, data

    def send(self, payload):
        for start in range(0, max(len(payload), 1), 4088):
            part = payload[start:start + 4088]
            last = start + 4088 >= len(payload)
            self.request.sendall(struct.pack('>BBHHBB', 4, 1 if last else 0, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        try:
            while True:
                kind, data = self.message()
                if kind == 0x12:
                    self.send(self.prelogin())
                elif kind == 0x10:
                    answer, ok = self.login(data)
                    self.send(answer)
                    if not ok:
                        return
                elif kind == 0x01:
                    start = struct.unpack_from('<I', data)[0]
                    self.send(self.execute(data[start:].decode('utf-16-le'), {}, 0xFD))
                elif kind == 0x03:
                    pos = struct.unpack_from('<I', data)[0]
                    pos += 6 if struct.unpack_from('<H', data, pos)[0] == 0xFFFF else 4 + 2 * data[pos]
                    params = read_params(data, pos)
                    values = {name.lstrip('@'): value for name, value in params[2:]}
                    self.send(self.execute(params[0][1], values, 0xFF)
                              + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0))
                elif kind == 0x06:
                    self.send(done(0xFD, 0x20))
        except ConnectionError:
            pass
        finally:
            if self.db:
                self.db.close()

    def prelogin(self):
        options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for kind, value in options:
            head += struct.pack('>BHH', kind, offset + len(body), len(value))
            body += value
        return head + b'\xff' + body

    def login(self, data):
        offset, length = struct.unpack_from('<HH', data, 68)
        name = data[offset:offset + 2 * length].decode('utf-16-le') or 'master'
        if name.lower() != 'master' and not os.path.exists(self.path(name)):
            message = 'Cannot open database "%s" requested by the login. The login failed.' % name
            return error(message, 4060) + done(0xFD, 0x02), False
        self.db = sqlite3.connect(self.path(name), isolation_level=None, check_same_thread=False)
        self.db.create_function('DB_ID', 1, lambda db: 1 if os.path.exists(self.path(db)) else None)
        return (token(0xE3, b'\x01' + b_varchar(name) + b_varchar('master'))
                + token(0xE3, b'\x07\x05' + COLLATION + b'\x00')
                + token(0xE3, b'\x04' + b_varchar('4096') + b_varchar('4096'))
                + token(0xAD, b'\x01\x74\x00\x00\x04' + b_varchar('tds_server') + bytes([15, 0, 0, 0]))
                + done(0xFD, 0)), True

    def execute(self, sql, params, done_kind):
        try:
            create = re.match(r'\s*CREATE\s+DATABASE\s+\[?(\w+)\]?\s*;?\s*$', sql, re.I)
            if create:
                if os.path.exists(self.path(create.group(1))):
                    return error("Database '%s' already exists." % create.group(1), 1801) + done(done_kind, 0x02)
                sqlite3.connect(self.path(create.group(1))).close()
                return done(done_kind, 0)
            cursor = self.db.execute(sql, params)
            if cursor.description:
                rows = cursor.fetchall()
                return results(cursor, rows) + done(done_kind, 0x10, 0xC1, len(rows))
            return done(done_kind, 0x10, 0, max(cursor.rowcount, 0))
        except (sqlite3.Error, ValueError) as e:
            return error(str(e), 50000) + done(done_kind, 0x02)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--port', type=int, default=1433)
    parser.add_argument('--data', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data'))
    args = parser.parse_args()
    os.makedirs(args.data, exist_ok=True)
    server = Server(('127.0.0.1', args.port), Session)
    server.data = args.data
    print('SQL Server stand-in on 127.0.0.1,%d, databases in %s' % (args.port, args.data), flush=True)
    server.serve_forever()

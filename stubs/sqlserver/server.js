// Stand-in for SQL Server, for running the site here: speaks the TDS that Mono's SqlClient uses
// (PRELOGIN, LOGIN7, RPC) on 127.0.0.1:1433 and runs each stored procedure as the PostgreSQL
// function of the same name, its parameters bound by name; PG* variables say which database.
const net = require('net');
const pg = require('pg');

const pool = new pg.Pool();
const collation = Buffer.from([0x09, 0x04, 0xd0, 0x00, 0x34]);
const u16 = n => { const b = Buffer.alloc(2); b.writeUInt16LE(n); return b; };
const bVarchar = s => Buffer.concat([Buffer.from([s.length]), Buffer.from(s, 'ucs2')]);
const token = (type, body) => Buffer.concat([Buffer.from([type]), u16(body.length), body]);
const ident = s => '"' + s.replace(/^@/, '').toLowerCase().replace(/"/g, '""') + '"';

function done(type, status, rows) {
  const b = Buffer.alloc(13);
  b[0] = type;
  b.writeUInt16LE(status, 1);
  b.writeBigUInt64LE(BigInt(rows), 5);
  return b;
}

function nvarchar(s) {
  return s === null ? u16(0xffff) : Buffer.concat([u16(Buffer.byteLength(s, 'ucs2')), Buffer.from(s, 'ucs2')]);
}

async function rpc(d) {
  let o = d.readUInt32LE(0);
  const proc = d.toString('ucs2', o + 2, o += 2 + 2 * d.readUInt16LE(o));
  const names = [], values = [];
  for (o += 2; o < d.length;) {
    const name = d.toString('ucs2', o + 1, o += 1 + 2 * d[o]);
    o += 1 + 1 + 2 + 5; // status, type 0xE7, max length, collation
    const len = d.readUInt16LE(o);
    o += 2;
    names.push(`${ident(name)} => $${names.length + 1}`);
    values.push(len === 0xffff ? null : d.toString('ucs2', o, o += len));
  }
  try {
    const r = await pool.query({
      text: `SELECT * FROM ${ident(proc)}(${names.join(', ')})`,
      values,
      types: { getTypeParser: () => v => v }
    });
    const meta = r.fields.map(f => Buffer.concat([Buffer.from([0, 0, 0, 0, 1, 0, 0xe7]), u16(8000), collation, bVarchar(f.name)]));
    const rows = r.rows.map(row => Buffer.concat([Buffer.from([0xd1]), ...r.fields.map(f => nvarchar(row[f.name]))]));
    return Buffer.concat([Buffer.from([0x81]), u16(meta.length), ...meta, ...rows, done(0xfe, 0x10, r.rows.length)]);
  } catch (e) {
    const text = Buffer.from(e.message, 'ucs2');
    const body = Buffer.concat([Buffer.from([0x50, 0xc3, 0, 0, 1, 16]), u16(e.message.length), text, bVarchar(''), bVarchar(proc), Buffer.alloc(4)]);
    return Buffer.concat([token(0xaa, body), done(0xfe, 0x02, 0)]);
  }
}

function answer(type, d) {
  if (type === 0x12)
    return Buffer.from([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xff, 15, 0, 0, 0, 0, 0, 2]);
  if (type === 0x10) {
    const ack = Buffer.concat([Buffer.from([1, 0x74, 0, 0, 4]), bVarchar('sqlserver-stub'), Buffer.from([1, 0, 0, 0])]);
    return Buffer.concat([token(0xe3, Buffer.concat([Buffer.from([7, 5]), collation, Buffer.from([0])])), token(0xad, ack), done(0xfd, 0, 0)]);
  }
  return rpc(d);
}

function send(sock, data) {
  for (let o = 0; o < data.length; o += 4088) {
    const part = data.subarray(o, o + 4088);
    const head = Buffer.from([4, o + 4088 >= data.length ? 1 : 0, 0, 0, 0, 0, 1, 0]);
    head.writeUInt16BE(part.length + 8, 2);
    sock.write(Buffer.concat([head, part]));
  }
}

net.createServer(sock => {
  let buf = Buffer.alloc(0), message = [], queue = Promise.resolve();
  sock.on('error', () => {});
  sock.on('data', data => {
    buf = Buffer.concat([buf, data]);
    while (buf.length >= 8 && buf.length >= buf.readUInt16BE(2)) {
      const type = buf[0], last = buf[1] & 1, len = buf.readUInt16BE(2);
      message.push(buf.subarray(8, len));
      buf = buf.subarray(len);
      if (!last)
        continue;
      const d = Buffer.concat(message);
      message = [];
      queue = queue.then(() => answer(type, d)).then(r => send(sock, r));
    }
  });
}).listen(1433, '127.0.0.1');

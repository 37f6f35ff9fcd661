"""Gives the SMS stand-in's exports the driver's decorated names.

No C name can hold '?' or '@', and GNU ld reads '@' as a symbol version, so SMS.c uses placeholder
names of the same length. This rewrites them in the library's .dynstr and rebuilds the SysV .hash
table (the library is linked with --hash-style=sysv). ELF64 little-endian only.
"""
import struct
import sys

NAMES = [
    "?SMS_Open_Com@@YAHEKDDD@Z",
    "?SMS_Close_Com@@YAHE@Z",
    "?SMS_Init_Modem@@YAHXZ",
    "?SMS_Send_Msg@@YAHPAUstrEncode_Msg@@@Z",
    "?SMS_Recv_Msg@@YAHXZ",
    "?SMS_Decode_Msg@@YAHHPAUstrEncode_Msg@@@Z",
    "?SMS_Delete_Msg@@YAHH@Z",
    "?SMS_GetLibVersion@@YAIXZ",
]


def elf_hash(name):
    h = 0
    for c in name:
        h = ((h << 4) + c) & 0xFFFFFFFF
        g = h & 0xF0000000
        if g:
            h ^= g >> 24
        h &= ~g & 0xFFFFFFFF
    return h


def main(path):
    data = bytearray(open(path, "rb").read())
    shoff, = struct.unpack_from("<Q", data, 0x28)
    shentsize, shnum = struct.unpack_from("<HH", data, 0x3A)
    # Elf64_Shdr: name, type, flags, addr, offset, size, link, info, addralign, entsize.
    headers = [struct.unpack_from("<IIQQQQIIQQ", data, shoff + i * shentsize) for i in range(shnum)]
    by_type = dict((header[1], header) for header in headers)
    dynsym = by_type[11]  # SHT_DYNSYM
    dynstr_off, dynstr_size = headers[dynsym[6]][4:6]
    hash_off = by_type[5][4]  # SHT_HASH

    dynstr = data[dynstr_off:dynstr_off + dynstr_size]
    for name in NAMES:
        real = name.encode()
        placeholder = real.replace(b"?", b"_").replace(b"@", b"_")
        at = dynstr.find(b"\0" + placeholder + b"\0")
        if at < 0:
            sys.exit("placeholder not found: " + placeholder.decode())
        dynstr[at + 1:at + 1 + len(real)] = real
    data[dynstr_off:dynstr_off + dynstr_size] = dynstr

    nbucket, nchain = struct.unpack_from("<II", data, hash_off)
    buckets = [0] * nbucket
    chains = [0] * nchain
    for i in range(1, dynsym[5] // dynsym[9]):
        name_off, = struct.unpack_from("<I", data, dynsym[4] + i * dynsym[9])
        name = bytes(dynstr[name_off:dynstr.index(b"\0", name_off)])
        b = elf_hash(name) % nbucket
        chains[i] = buckets[b]
        buckets[b] = i
    struct.pack_into("<%dI" % (nbucket + nchain), data, hash_off + 8, *(buckets + chains))
    open(path, "wb").write(bytes(data))


main(sys.argv[1])

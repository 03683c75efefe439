#!/usr/bin/env python3
"""Stand-in for a CNC machine on the far end of the serial line (the socat pty 'machine').

machine.py PORT text FILE [BAUD]   send FILE as plain text, paced as a line at BAUD (9600)
machine.py PORT xmodem FILE        send FILE by XMODEM: wait for NAK, 128-byte frames with a
                                   checksum, a frame again on NAK, then EOT
machine.py PORT request TEXT       send TEXT (a remote request; \\n ends a line) and print what
                                   comes back until the line is quiet
"""
import os
import select
import sys
import time
import tty

SOH, EOT, ACK, NAK = 0x01, 0x04, 0x06, 0x15


def read_byte(fd, timeout):
    ready, _, _ = select.select([fd], [], [], timeout)
    return os.read(fd, 1)[0] if ready else None


def wait_for(fd, wanted, timeout):
    deadline = time.time() + timeout
    while time.time() < deadline:
        b = read_byte(fd, deadline - time.time())
        if b in wanted:
            return b
    return None


def send_text(fd, data, baud):
    for line in data.splitlines(keepends=True):
        os.write(fd, line)
        time.sleep(len(line) * 10.0 / baud)


def send_xmodem(fd, data):
    if wait_for(fd, (NAK,), 60) is None:
        sys.exit("no NAK from the program")
    blocks = [data[i:i + 128] for i in range(0, len(data), 128)]
    for number, block in enumerate(blocks, 1):
        block = block.ljust(128, b"\x1a")
        frame = bytes([SOH, number & 255, 255 - (number & 255)]) + block + bytes([sum(block) & 255])
        for _ in range(10):
            os.write(fd, frame)
            if wait_for(fd, (ACK, NAK), 10) == ACK:
                break
        else:
            sys.exit("frame %d was not acknowledged" % number)
    for _ in range(10):
        os.write(fd, bytes([EOT]))
        if wait_for(fd, (ACK,), 10) == ACK:
            return
    sys.exit("EOT was not acknowledged")


def request(fd, text):
    os.write(fd, text.replace("\\n", "\n").encode("latin-1"))
    received = b""
    timeout = 10
    while True:
        ready, _, _ = select.select([fd], [], [], timeout)
        if not ready:
            break
        received += os.read(fd, 4096)
        timeout = 2
    sys.stdout.write(received.decode("latin-1"))


def main():
    if len(sys.argv) < 4:
        sys.exit(__doc__)
    fd = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    mode = sys.argv[2]
    if mode == "request":
        request(fd, sys.argv[3])
    else:
        with open(sys.argv[3], "rb") as f:
            data = f.read()
        if mode == "xmodem":
            send_xmodem(fd, data)
        else:
            send_text(fd, data, int(sys.argv[4]) if len(sys.argv) > 4 else 9600)
    os.close(fd)


if __name__ == "__main__":
    main()

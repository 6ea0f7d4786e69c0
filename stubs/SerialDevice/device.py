#!/usr/bin/env python3
"""Stand-in for the devices on the program's serial ports (hosts): the Seho answer device (text
packets) and the pens' BLE dongle (0x99 commands; the Pendo and the Wacom pen use the same). It opens a pseudo-terminal pair, writes
the name of the end the program opens to NAMEFILE, then answers as the device does:

  device.py seho NAMEFILE   a classroom with one student, 0007: once the program sets the channel
                            (AA5504cccc) the device confirms it (CH:AA5504cccc), the student logs
                            in (AA5501cccc00071); after the program's login reply (AA55010007 1)
                            the student answers B (AA5502cccc0007B).
  device.py dongle NAMEFILE a dongle with one pen in range: self-test, firmware versions, search
                            and connect (finds the pen, connects it), connect by address (gives
                            its id and name), the pen's address, name and Wacom device id,
                            status, battery, disconnect, reset, modes.
It stops when the program closes its end, or after a minute.
"""
import os, pty, select, sys, time

PEN_MAC = bytes([0x00, 0x13, 0x43, 0x5a, 0x7b, 0x21])
PEN_NAME = b"Pendo Pen"


def seho(master, data, state):
    replies = []
    for line in data.decode("ascii", "replace").split("\r\n"):
        if line.startswith("AA5504") and len(line) == 10:
            state["channel"] = line[6:10]
            replies.append("CH:" + line)
            replies.append("AA5501" + state["channel"] + "0007" + "1")
        elif line == "AA5501" + "0007" + "1":
            replies.append("AA5502" + state["channel"] + "0007" + "B")
    return "".join(r + "\r\n" for r in replies).encode("ascii")


def dongle(master, data, state):
    if len(data) < 2 or data[0] != 0x99:
        return b""
    cmd = data[1]
    if cmd == 0x66:
        return bytes([0x99, 0x66, 0x01])
    if cmd == 0x30:
        # pen or notebook BLE firmware "1.05", notebook MCU firmware "2.01"
        version = b"2.01" if len(data) == 4 and data[3] == 0x00 else b"1.05"
        return bytes([0x99, 0x30, 0x01]) + version + b"\x00"
    if cmd == 0x22:
        # the pen found and connected: rssi -60, then its address
        state["connected"] = True
        return bytes([0x99, 0x22, 0xc4]) + PEN_MAC
    if cmd == 0x23:
        return bytes([0x99, 0x23, 0x01]) + PEN_MAC
    if cmd == 0x26:
        return bytes([0x99, 0x26, 0x01]) + PEN_NAME.ljust(15, b"\x00")
    if cmd == 0x28:
        return bytes([0x99, 0x28, 0x01]) + PEN_MAC[:3]
    if cmd == 0x21:
        if data[2:8] != PEN_MAC:
            return bytes([0x99, 0x21, 0x00])
        state["connected"] = True
        return bytes([0x99, 0x21, 0x01]) + PEN_MAC + PEN_NAME.ljust(12, b"\x00")
    if cmd == 0x25:
        return bytes([0x99, 0x25, 0x01 if state.get("connected") else 0x00])
    if cmd == 0x20:
        state["connected"] = False
        return bytes([0x99, 0x20, 0x01])
    if cmd == 0x35:
        # 80 per cent, not charging
        return bytes([0x99, 0x35, 80, 0x00])
    return bytes([0x99, cmd, 0x01])


def main():
    answer = {"seho": seho, "dongle": dongle}[sys.argv[1]]
    master, slave = pty.openpty()
    name = os.ttyname(slave)
    os.close(slave)
    with open(sys.argv[2] + ".tmp", "w") as f:
        f.write(name)
    os.rename(sys.argv[2] + ".tmp", sys.argv[2])
    state, opened, end = {}, False, time.time() + 60
    while time.time() < end:
        ready, _, _ = select.select([master], [], [], 0.1)
        if not ready:
            continue
        try:
            data = os.read(master, 4096)
        except OSError:
            # EIO: nobody holds the other end (not yet opened, or closed again)
            if opened:
                break
            time.sleep(0.05)
            continue
        opened = True
        reply = answer(master, data, state)
        if reply:
            os.write(master, reply)


if __name__ == "__main__":
    main()

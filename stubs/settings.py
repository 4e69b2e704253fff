#!/usr/bin/env python3
"""Sets appSettings values in a built program's .exe.config (KEY=VALUE ...), leaving the rest of the
file (such as the SDK's binding redirects) as it is. Used by start.sh to point the program at the
stand-ins on this machine."""
import sys
import xml.etree.ElementTree as ET

path, pairs = sys.argv[1], sys.argv[2:]
tree = ET.parse(path)
settings = tree.getroot().find("appSettings")
for pair in pairs:
    key, value = pair.split("=", 1)
    entry = settings.find("add[@key='%s']" % key)
    if entry is None:
        entry = ET.SubElement(settings, "add", key=key)
    entry.set("value", value)
tree.write(path, encoding="utf-8", xml_declaration=True)

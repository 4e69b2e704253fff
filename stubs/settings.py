#!/usr/bin/env python3
"""Sets appSettings values in a built program's .exe.config (KEY=VALUE ...), leaving the rest of the
file (such as the SDK's binding redirects) as it is. Used by start.sh to point the program at the
stand-ins on this machine. minidom keeps each namespace declaration where it was (ElementTree moves
the binding redirect's xmlns to the root as ns0, which Mono refuses)."""
import sys
from xml.dom import minidom

path, pairs = sys.argv[1], sys.argv[2:]
doc = minidom.parse(path)
settings = doc.getElementsByTagName("appSettings")[0]
for pair in pairs:
    key, value = pair.split("=", 1)
    entry = next((e for e in settings.getElementsByTagName("add") if e.getAttribute("key") == key), None)
    if entry is None:
        entry = settings.appendChild(doc.createElement("add"))
        entry.setAttribute("key", key)
    entry.setAttribute("value", value)
with open(path, "w", encoding="utf-8") as f:
    doc.writexml(f, encoding="utf-8")

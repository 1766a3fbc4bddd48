#!/usr/bin/env python3
"""Writes the placeholder .resx files of the forms and controls whose designers read images with
resources.GetObject: a blank icon for "$this.Icon", a blank image for other images, and, for each
ImageList, an ImageListStreamer with as many blank images as the designer names (SetKeyName).

Mono cannot write an ImageListStreamer (its ResXResourceWriter fails), so the streamer is written here
the way Windows writes it and Mono reads it: BinaryFormatter data of an ImageListStreamer whose "Data" is
"MSFt" + run-length pairs (count, byte) of an ImageList_Write stream (ILHEAD, then a 32-bit BMP of the
images, 4 a row, then the 1-bit mask BMP; each BITMAPFILEHEADER.bfSize counts the headers only).
Each file is named after the type given to ComponentResourceManager (GEAP.csproj embeds it as
<name>.resources). Run it from this folder."""
import base64, struct, zlib

# type name -> [(resource name, kind, count of images)]
FORMS = {
    "GEAP.Classes.Base.Documentation.Designers.LargeTextEditorForm": [("$this.Icon", "icon", 0)],
    "GEAP.Classes.Base.Documentation.Designers.LegendTextEditorForm": [("$this.Icon", "icon", 0)],
    "GEAP.Forms.Dialog.WaitWindow": [("$this.Icon", "icon", 0)],
    "GEAP.Pages.Projects.OpenedProject": [("imageListTpgs.ImageStream", "list", 3)],
    "GEAP.Pages.Results.ResultsComparisonMultiTemp": [("imglsGraphAndActions.ImageStream", "list", 2)],
    "GEAP.Pages.MainMenu.AdvancedConfigurations": [("imglsTabs.ImageStream", "list", 5)],
    "GEAP.Forms.Dialog.Overview.DataTableBrowser": [("actionButtons.ImageStream", "list", 5)],
    "GEAP.Pages.Results.ResultsComparisonSingle": [("imglsGraphAndActions.ImageStream", "list", 2)],
    "GEAP.Pages.PreAnalysis.MatrixTypeSelection": [("bSamples.MouseOverImage", "image", 0)],
    "GEAP.Pages.MainMenu.MainMenuPage": [("imglsLang.ImageStream", "list", 2)],
    "GEAP.Pages.Comparisons.ComparisonTemporal": [("imglsComparisonModes.ImageStream", "list", 2)],
    "GEAP.Pages.Comparisons.ComparisonMultiple": [("imglsComparisonModes.ImageStream", "list", 5)],
    "GEAP.Pages.Analyses.AnalysisOverview": [("actionButtons.ImageStream", "list", 8),
                                             ("imglsTabControl.ImageStream", "list", 9)],
    "GEAP.MainWindow": [("imageListMinimizeButton.ImageStream", "list", 3),
                        ("imageListExitButton.ImageStream", "list", 3),
                        ("$this.Icon", "icon", 0)],
    "GEAP.Controls.Features.FileExplorerControl": [("imglsIcons.ImageStream", "list", 4)],
    "GEAP.Pages.Library.LibrarySection": [("imglsLibTypes.ImageStream", "list", 7)],
    "GEAP.Pages.Results.ResultsComparisonBase": [("imglsGraphAndActions.ImageStream", "list", 2)],
    "GEAP.Pages.PreAnalysis.PreAnalysisSeries": [(n + ".ImageStream", "list", 2) for n in
                                                ("imglsLib", "imglsPC", "imglsWeb", "imglsLibSmall", "imglsWebSmall", "imglsPCSmall")],
    "GEAP.Pages.PreAnalysis.PreAnalysisSamples": [("imglsLibSmall.ImageStream", "list", 2),
                                                  ("imglsWebSmall.ImageStream", "list", 2),
                                                  ("imglsPCSmall.ImageStream", "list", 2),
                                                  ("imglsTabControl.ImageStream", "list", 6)],
}
SIZE = 16


def bmp(w, h, bpp, pixels, palette=b""):
    info = struct.pack("<IiiHHIIiiII", 40, w, h, 1, bpp, 0, len(pixels), 0, 0, len(palette) // 4, 0)
    head = 14 + 40 + len(palette)
    return b"BM" + struct.pack("<IHHI", head, 0, 0, head) + info + palette + pixels


def image_list_streamer(count, cx=SIZE, cy=SIZE):
    w, h = cx * 4, cy * max(1, (count + 3) // 4)
    ilc = struct.pack("<HHHHHHHIH4h", 0x4C49, 0x101, count, count, 4, cx, cy, 0xFFFFFFFF, 0x21, -1, -1, -1, -1)
    ilc += bmp(w, h, 32, bytes(4 * w * h))
    ilc += bmp(w, h, 1, b"\xff" * (((w + 31) // 32) * 4 * h), b"\x00\x00\x00\x00\xff\xff\xff\x00")
    data, i = bytearray(b"MSFt"), 0
    while i < len(ilc):
        n = 1
        while i + n < len(ilc) and ilc[i + n] == ilc[i] and n < 255:
            n += 1
        data += bytes([n, ilc[i]])
        i += n

    def lps(s):
        b, n, out = s.encode(), len(s.encode()), bytearray()
        while True:
            out.append((n & 0x7F) | (0x80 if n > 0x7F else 0))
            n >>= 7
            if not n:
                return bytes(out) + b

    o = b"\x00" + struct.pack("<iiii", 1, -1, 1, 0)
    o += b"\x0c" + struct.pack("<i", 2) + lps("System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
    o += b"\x05" + struct.pack("<i", 1) + lps("System.Windows.Forms.ImageListStreamer") + struct.pack("<i", 1) + lps("Data")
    o += bytes([7, 2]) + struct.pack("<i", 2)
    o += b"\x09" + struct.pack("<i", 3)
    o += b"\x0f" + struct.pack("<ii", 3, len(data)) + bytes([2]) + bytes(data) + b"\x0b"
    return o


def png(w, h):
    def chunk(t, d):
        return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xFFFFFFFF)
    raw = b"".join(b"\x00" + bytes(4 * w) for _ in range(h))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b""))


def ico(w, h):
    pixels = bytes(4 * w * h)
    mask = b"\xff" * (((w + 31) // 32) * 4 * h)
    img = struct.pack("<IiiHHIIiiII", 40, w, 2 * h, 1, 32, 0, len(pixels) + len(mask), 0, 0, 0, 0) + pixels + mask
    return struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", w, h, 0, 0, 1, 32, len(img), 22) + img


HEADER = """<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
"""
REFS = {
    "icon": "Blank.ico;System.Drawing.Icon, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
    "image": "Blank.png;System.Drawing.Bitmap, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
}

open("Blank.png", "wb").write(png(SIZE, SIZE))
open("Blank.ico", "wb").write(ico(SIZE, SIZE))
for form, entries in FORMS.items():
    body = ""
    for name, kind, count in entries:
        if kind == "list":
            b64 = base64.b64encode(image_list_streamer(count)).decode()
            lines = "\n".join("        " + b64[i:i + 80] for i in range(0, len(b64), 80))
            body += (f'  <data name="{name}" mimetype="application/x-microsoft.net.object.binary.base64">\n'
                     f'    <value>\n{lines}\n</value>\n  </data>\n')
        else:
            body += (f'  <data name="{name}" type="System.Resources.ResXFileRef, System.Windows.Forms">\n'
                     f'    <value>{REFS[kind]}</value>\n  </data>\n')
    open(form + ".resx", "w").write(HEADER + body + "</root>\n")

#!/usr/bin/env python3
"""Writes data/, the files the GEO and Bioconductor stand-in serves, in the real GEO and Bioconductor formats.

Stand-in records (numbers no real GEO record of this kind uses as a set):
  GPL90001  Illumina-style BeadChip, 130 probes; GPL90002  a second one, 108 probes (for the multi-platform case)
  GSE90010  6 samples on GPL90001 (GSM90011-13 vehicle, GSM90014-16 treated); raw: non-normalized matrix
  GSE90021  4 samples on GPL90002 (GSM90022-23 vehicle, GSM90024-25 treated); raw: GSE90021_RAW.tar
  GSE90020  SuperSeries of GSE90010 and GSE90021 (two platforms)
  GDS9001   DataSet curated from GSE90010
Treated samples: 10 p53 target genes up (+2.5 log2), 10 cell-cycle genes down (-2.0 log2), the rest unchanged.
Gene symbols, Entrez IDs, names, RefSeq and cytobands come from Bioconductor's org.Hs.eg.db.
Run: python3 make-data.py  (deterministic: same bytes every run)
"""
import gzip, hashlib, io, os, random, shutil, tarfile

GENES = """
CDKN1A 1026 NM_000389 6p21.2|cyclin dependent kinase inhibitor 1A
MDM2 4193 NM_002392 12q15|MDM2 proto-oncogene
BAX 581 NM_004324 19q13.33|BCL2 associated X, apoptosis regulator
GADD45A 1647 NM_001924 1p31.3|growth arrest and DNA damage inducible alpha
FAS 355 NM_000043 10q23.31|Fas cell surface death receptor
TNFRSF10B 8795 NM_003842 8p21.3|TNF receptor superfamily member 10b
BBC3 27113 NM_001127240 19q13.32|BCL2 binding component 3
PMAIP1 5366 NM_021127 18q21.32|phorbol-12-myristate-13-acetate-induced protein 1
SESN1 27244 NM_014454 6q21|sestrin 1
RRM2B 50484 NM_015713 8q22.3|ribonucleotide reductase regulatory TP53 inducible subunit M2B
MKI67 4288 NM_002417 10q26.2|marker of proliferation Ki-67
CCNB1 891 NM_031966 5q13.2|cyclin B1
CDK1 983 NM_001786 10q21.2|cyclin dependent kinase 1
PLK1 5347 NM_005030 16p12.2|polo like kinase 1
E2F1 1869 NM_005225 20q11.22|E2F transcription factor 1
MYC 4609 NM_002467 8q24.21|MYC proto-oncogene, bHLH transcription factor
CCNA2 890 NM_001237 4q27|cyclin A2
BUB1 699 NM_004336 2q13|BUB1 mitotic checkpoint serine/threonine kinase
AURKA 6790 NM_003600 20q13.2|aurora kinase A
TOP2A 7153 NM_001067 17q21.2|DNA topoisomerase II alpha
ACTB 60 NM_001101 7p22.1|actin beta
GAPDH 2597 NM_002046 12p13.31|glyceraldehyde-3-phosphate dehydrogenase
TUBB 203068 NM_001293212 6p21.33|tubulin beta class I
B2M 567 NM_004048 15q21.1|beta-2-microglobulin
PPIA 5478 NM_021130 7p13|peptidylprolyl isomerase A
RPLP0 6175 NM_001002 12q24.23|ribosomal protein lateral stalk subunit P0
HPRT1 3251 NM_000194 Xq26.2-q26.3|hypoxanthine phosphoribosyltransferase 1
TBP 6908 NM_003194 6q27|TATA-box binding protein
GUSB 2990 NM_000181 7q11.21|glucuronidase beta
HMBS 3145 NM_000190 11q23.3|hydroxymethylbilane synthase
YWHAZ 7534 NM_001135699 8q22.3|tyrosine 3-monooxygenase/tryptophan 5-monooxygenase activation protein zeta
SDHA 6389 NM_004168 5p15.33|succinate dehydrogenase complex flavoprotein subunit A
UBC 7316 NM_021009 12q24.31|ubiquitin C
PGK1 5230 NM_000291 Xq21.1|phosphoglycerate kinase 1
LDHA 3939 NM_001135239 11p15.1|lactate dehydrogenase A
TP53 7157 NM_000546 17p13.1|tumor protein p53
EGFR 1956 NM_005228 7p11.2|epidermal growth factor receptor
ERBB2 2064 NM_001005862 17q12|erb-b2 receptor tyrosine kinase 2
KRAS 3845 NM_004985 12p12.1|KRAS proto-oncogene, GTPase
BRCA1 672 NM_007294 17q21.31|BRCA1 DNA repair associated
BRCA2 675 NM_000059 13q13.1|BRCA2 DNA repair associated
PTEN 5728 NM_000314 10q23.31|phosphatase and tensin homolog
AKT1 207 NM_001014431 14q32.33|AKT serine/threonine kinase 1
MTOR 2475 NM_004958 1p36.22|mechanistic target of rapamycin kinase
PIK3CA 5290 NM_006218 3q26.32|phosphatidylinositol-4,5-bisphosphate 3-kinase catalytic subunit alpha
STAT3 6774 NM_003150 17q21.2|signal transducer and activator of transcription 3
JUN 3725 NM_002228 1p32.1|Jun proto-oncogene, AP-1 transcription factor subunit
FOS 2353 NM_005252 14q24.3|Fos proto-oncogene, AP-1 transcription factor subunit
EGR1 1958 NM_001964 5q31.2|early growth response 1
HIF1A 3091 NM_001530 14q23.2|hypoxia inducible factor 1 subunit alpha
VEGFA 7422 NM_001025366 6p21.1|vascular endothelial growth factor A
IL6 3569 NM_000600 7p15.3|interleukin 6
TNF 7124 NM_000594 6p21.33|tumor necrosis factor
IL1B 3553 NM_000576 2q14.1|interleukin 1 beta
CXCL8 3576 NM_000584 4q13.3|C-X-C motif chemokine ligand 8
MMP9 4318 NM_004994 20q13.12|matrix metallopeptidase 9
CDH1 999 NM_004360 16q22.1|cadherin 1
VIM 7431 NM_003380 10p13|vimentin
SOX2 6657 NM_003106 3q26.33|SRY-box transcription factor 2
POU5F1 5460 NM_001173531 6p21.33|POU class 5 homeobox 1
ESR1 2099 NM_000125 6q25.1-q25.2|estrogen receptor 1
PGR 5241 NM_000926 11q22.1|progesterone receptor
AR 367 NM_000044 Xq12|androgen receptor
KRT18 3875 NM_000224 12q13.13|keratin 18
KRT8 3856 NM_002273 12q13.13|keratin 8
EPCAM 4072 NM_002354 2p21|epithelial cell adhesion molecule
CD44 960 NM_000610 11p13|CD44 molecule (IN blood group)
ALDH1A1 216 NM_000689 9q21.13|aldehyde dehydrogenase 1 family member A1
NOTCH1 4851 NM_017617 9q34.3|notch receptor 1
HES1 3280 NM_005524 3q29|hes family bHLH transcription factor 1
CTNNB1 1499 NM_001098209 3p22.1|catenin beta 1
APC 324 NM_000038 5q22.2|APC regulator of WNT signaling pathway
SMAD4 4089 NM_005359 18q21.2|SMAD family member 4
TGFB1 7040 NM_000660 19q13.2|transforming growth factor beta 1
SERPINE1 5054 NM_000602 7q22.1|serpin family E member 1
COL1A1 1277 NM_000088 17q21.33|collagen type I alpha 1 chain
FN1 2335 NM_001306129 2q35|fibronectin 1
SPARC 6678 NM_001309443 5q33.1|secreted protein acidic and cysteine rich
THBS1 7057 NM_003246 15q14|thrombospondin 1
CAV1 857 NM_001172895 7q31.2|caveolin 1
HSPA1A 3303 NM_005345 6p21.33|heat shock protein family A (Hsp70) member 1A
HSP90AA1 3320 NM_001017963 14q32.31|heat shock protein 90 alpha family class A member 1
DNAJB1 3337 NM_006145 19p13.12|DnaJ heat shock protein family (Hsp40) member B1
ATF3 467 NM_001030287 1q32.3|activating transcription factor 3
DDIT3 1649 NM_004083 12q13.3|DNA damage inducible transcript 3
XBP1 7494 NM_001079539 22q12.1|X-box binding protein 1
NFKBIA 4792 NM_020529 14q13.2|NFKB inhibitor alpha
SOD2 6648 NM_000636 6q25.3|superoxide dismutase 2
CAT 847 NM_001752 11p13|catalase
GPX1 2876 NM_000581 3p21.31|glutathione peroxidase 1
TXNRD1 7296 NM_001093771 12q23.3|thioredoxin reductase 1
NQO1 1728 NM_000903 16q22.1|NAD(P)H quinone dehydrogenase 1
HMOX1 3162 NM_002133 22q12.3|heme oxygenase 1
G6PD 2539 NM_000402 Xq28|glucose-6-phosphate dehydrogenase
ALB 213 NM_000477 4q13.3|albumin
APOA1 335 NM_000039 11q23.3|apolipoprotein A1
TTR 7276 NM_000371 18q12.1|transthyretin
INS 3630 NM_000207 11p15.5|insulin
GCG 2641 NM_002054 2q24.2|glucagon
CD3E 916 NM_000733 11q23.3|CD3 epsilon subunit of T-cell receptor complex
CD19 930 NM_001178098 16p11.2|CD19 molecule
PTPRC 5788 NM_002838 1p13.2|protein tyrosine phosphatase receptor type C
MS4A1 931 NM_021950 11q12.2|membrane spanning 4-domains A1
LYZ 4069 NM_000239 12q15|lysozyme
HBB 3043 NM_000518 11p15.4|hemoglobin subunit beta
HBA1 3039 NM_000558 16p13.3|hemoglobin subunit alpha 1
"""
GENES = [(l.split('|')[0].split() + [l.split('|')[1]]) for l in GENES.strip().splitlines()]  # symbol entrez refseq band name
UP, DOWN = 2.5, -2.0           # log2 changes of genes 0-9 and 10-19 in treated samples
FTP = "ftp://ftp.ncbi.nlm.nih.gov/geo"
OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
DAY, PUB, UPD = "Jan 10 2024", "Jan 15 2024", "Jan 20 2024"
rnd = random.Random(13)


def folder(acc):
    kind = {"GSE": "series", "GSM": "samples", "GPL": "platforms", "GDS": "datasets"}[acc[:3]]
    return f"{FTP}/{kind}/{acc[:-3]}nnn/{acc}"


def path(url):
    return os.path.join(OUT, url[len(FTP) - 3:].lstrip("/"))


def write(url_or_path, text_or_bytes, gz=None):
    p = path(url_or_path) if url_or_path.startswith("ftp://") else os.path.join(OUT, url_or_path)
    os.makedirs(os.path.dirname(p), exist_ok=True)
    data = text_or_bytes.encode() if isinstance(text_or_bytes, str) else text_or_bytes
    if gz if gz is not None else p.endswith(".gz"):
        buf = io.BytesIO()
        with gzip.GzipFile(filename="", mode="wb", fileobj=buf, mtime=0) as f:
            f.write(data)
        data = buf.getvalue()
    with open(p, "wb") as f:
        f.write(data)
    return p


# ---------- platforms ----------
class Platform:
    def __init__(self, acc, first_id, genes, dup, extra=()):
        self.acc, self.probes = acc, []
        n = first_id
        for i, g in enumerate(genes):
            for _ in range(2 if i < dup else 1):
                self.probes.append((f"ILMN_{n}", g)); n += 1
        for k in range(4 if dup else 2):                         # negative controls: no gene
            self.probes.append((f"ILMN_{n}", None)); n += 1
        self.base = {p: rnd.uniform(6.5, 12.5) for p, g in self.probes}
        xr = random.Random(29)                                   # extra probes draw apart: GSE90010 keeps its values
        for g in extra:
            self.probes.append((f"ILMN_{n}", g)); self.base[f"ILMN_{n}"] = xr.uniform(6.5, 12.5); n += 1
        self.title = f"GEAP stand-in Illumina-style expression BeadChip {acc[3:]} ({len(self.probes)} probes)"
        self.bgx = f"{folder(acc)}/suppl/{acc}_StandIn_BeadChip.bgx.gz"
        self.samples, self.series = [], []

    def columns(self):
        return [("ID", "Illumina probe identifier"), ("Species", ""), ("Source", ""), ("Search_Key", ""),
                ("ILMN_Gene", ""), ("RefSeq_ID", ""), ("Entrez_Gene_ID", ""), ("Symbol", ""),
                ("Array_Address_Id", ""), ("Probe_Type", ""), ("Cytoband", ""), ("Definition", ""),
                ("GB_ACC", "GenBank accession of the transcript the probe was designed from"),
                ("SPOT_ID", "")]

    def row(self, probe, g):
        addr = str(int(probe[5:]) * 7 % 9999991 + 10)
        if g is None:
            return [probe, "ILMN Controls", "ILMN_Controls", "negative", "", "", "", "", addr, "", "", "", "", "--Control"]
        sym, ez, ref, band, name = g
        return [probe, "Homo sapiens", "RefSeq", ref, sym, ref, ez, sym, addr, "S", band,
                f"Homo sapiens {name} ({sym}), mRNA.", ref, ""]

    def record(self, full=True):
        a = [("title", self.title), ("geo_accession", self.acc), ("status", "Public on " + PUB),
             ("submission_date", DAY), ("last_update_date", UPD), ("technology", "oligonucleotide beads"),
             ("distribution", "non-commercial"), ("organism", "Homo sapiens"), ("taxid", "9606"),
             ("manufacturer", "GEAP stand-in"),
             ("manufacture_protocol", "Not made: a stand-in platform generated for GEAP's tests."),
             ("description", "Stand-in platform served by GEAP's local GEO stand-in (stubs/geo-server); "
                             "probe identifiers are not Illumina's."),
             ("contact_name", "GEAP,,Stand-in"), ("contact_institute", "GEAP"), ("contact_country", "Brazil"),
             ("supplementary_file", self.bgx)]
        a += [("series_id", s) for s in self.series] + [("sample_id", s.acc) for s in self.samples]
        a += [("data_row_count", str(len(self.probes)))]
        lines = [f"^PLATFORM = {self.acc}"] + [f"!Platform_{k} = {v}" for k, v in a]
        lines += [f"#{c} = {d}" for c, d in self.columns()]
        lines += ["!platform_table_begin", "\t".join(c for c, _ in self.columns())]
        lines += ["\t".join(self.row(p, g)) for p, g in self.probes] + ["!platform_table_end"]
        return lines

    def bgx_text(self):
        cols = ["Species", "Source", "Search_Key", "ILMN_Gene", "RefSeq_ID", "Entrez_Gene_ID", "Symbol",
                "Probe_Id", "Array_Address_Id", "Probe_Type", "Definition"]
        rows = []
        for p, g in self.probes:
            if g is None:
                continue
            r = self.row(p, g)
            rows.append("\t".join([r[1], r[2], r[3], r[4], r[5], r[6], r[7], p, r[8], r[9], r[11]]))
        ctl = [f"ILMN_Controls\t{p}\t{self.row(p, g)[8]}\tnegative" for p, g in self.probes if g is None]
        return ("? Illumina, Inc.\n[Heading]\nDate\t" + DAY + "\nContentVersion\t1.0.0\nFormatVersion\t1.0.0\n"
                f"Number of Probes\t{len(rows)}\nNumber of Controls\t{len(ctl)}\n[Probes]\n" + "\t".join(cols) + "\n"
                + "\n".join(rows) + "\n[Controls]\nSource\tProbe_Id\tArray_Address_Id\tReporter_Group_Name\n"
                + "\n".join(ctl) + "\n")


# ---------- samples ----------
class Sample:
    def __init__(self, acc, plat, treated, rep, series):
        self.acc, self.plat, self.treated, self.series = acc, plat, treated, series
        self.title = f"{'treated' if treated else 'vehicle'}, replicate {rep}"
        self.scale = rnd.uniform(0.8, 1.25)
        self.values = {}
        genes = [g for g in GENES]
        for p, g in plat.probes:
            shift = 0.0
            if treated and g is not None:
                i = genes.index(g)
                shift = UP if i < 10 else DOWN if i < 20 else 0.0
            self.values[p] = plat.base[p] + shift + rnd.gauss(0, 0.15) if g else rnd.uniform(5.8, 6.4)
        self.pvals = {p: 0.0 if v > 7 else round(rnd.uniform(0.06, 0.6), 4) for p, v in self.values.items()}
        self.raw = {}                                            # BeadStudio sample probe profile columns
        for p, _ in plat.probes:
            sig = round(2 ** self.values[p] * self.scale + rnd.uniform(60, 90), 1)
            nb = rnd.randint(14, 32)
            self.raw[p] = [f"{sig}", f"{self.pvals[p]}", f"{round(sig * rnd.uniform(0.2, 0.4) / nb ** 0.5, 2)}", f"{nb}"]
        self.suppl = f"{folder(acc)}/suppl/{acc}_sample_probe_profile.txt.gz"

    def attrs(self):
        return [("title", self.title), ("geo_accession", self.acc), ("status", "Public on " + PUB),
                ("submission_date", DAY), ("last_update_date", UPD), ("type", "RNA"), ("channel_count", "1"),
                ("source_name_ch1", "MCF-7 cells, " + ("stand-in p53 activator, 24 h" if self.treated else "vehicle (DMSO), 24 h")),
                ("organism_ch1", "Homo sapiens"), ("characteristics_ch1", "cell line: MCF-7"),
                ("characteristics_ch1", "treatment: " + ("p53 activator" if self.treated else "vehicle")),
                ("treatment_protocol_ch1", "Cells were treated for 24 h (stand-in description)."),
                ("molecule_ch1", "total RNA"), ("extract_protocol_ch1", "Total RNA extraction (stand-in description)."),
                ("label_ch1", "biotin"), ("label_protocol_ch1", "Biotin labelling of cRNA (stand-in description)."),
                ("taxid_ch1", "9606"), ("hyb_protocol", "Standard hybridization (stand-in description)."),
                ("scan_protocol", "Standard scan (stand-in description)."),
                ("description", "Stand-in sample generated for GEAP's tests; values are synthetic."),
                ("data_processing", "Quantile normalized log2 signal (synthetic)."),
                ("platform_id", self.plat.acc), ("contact_name", "GEAP,,Stand-in"),
                ("contact_institute", "GEAP"), ("contact_country", "Brazil"),
                ("supplementary_file", self.suppl)] + [("series_id", s) for s in self.series] + \
               [("data_row_count", str(len(self.plat.probes)))]

    def record(self):
        lines = [f"^SAMPLE = {self.acc}"] + [f"!Sample_{k} = {v}" for k, v in self.attrs()]
        lines += ["#ID_REF = ", "#VALUE = quantile normalized log2 signal", "#Detection Pval = detection p-value"]
        lines += ["!sample_table_begin", "ID_REF\tVALUE\tDetection Pval"]
        lines += [f"{p}\t{self.values[p]:.4f}\t{self.pvals[p]}" for p, _ in self.plat.probes]
        return lines + ["!sample_table_end"]


def raw_header(samples):
    return "ID_REF\t" + "\t".join(f"{s.acc}.{c}" for s in samples
                                  for c in ("AVG_Signal", "Detection Pval", "BEAD_STDERR", "Avg_NBEADS"))


def raw_table(samples):
    probes = samples[0].plat.probes
    return raw_header(samples) + "\n" + "\n".join(p + "\t" + "\t".join(v for s in samples for v in s.raw[p])
                                                  for p, _ in probes) + "\n"


# ---------- series ----------
class Series:
    def __init__(self, acc, title, summary, design, samples, platforms, relations, suppl):
        self.acc, self.title, self.summary, self.design = acc, title, summary, design
        self.samples, self.platforms, self.relations, self.suppl = samples, platforms, relations, suppl

    def attrs(self, platforms=None):
        a = [("title", self.title), ("geo_accession", self.acc), ("status", "Public on " + PUB),
             ("submission_date", DAY), ("last_update_date", UPD), ("summary", self.summary),
             ("overall_design", self.design), ("type", "Expression profiling by array"),
             ("contributor", "GEAP,,Stand-in")]
        a += [("sample_id", s.acc) for s in self.samples if platforms is None or s.plat in platforms]
        a += [("contact_name", "GEAP,,Stand-in"), ("contact_institute", "GEAP"), ("contact_country", "Brazil")]
        a += [("supplementary_file", f) for f in self.suppl]
        a += [("platform_id", p.acc) for p in (platforms or self.platforms)]
        a += [("platform_organism", "Homo sapiens"), ("platform_taxid", "9606"),
              ("sample_organism", "Homo sapiens"), ("sample_taxid", "9606")]
        return a + [("relation", r) for r in self.relations]

    def record(self):
        return [f"^SERIES = {self.acc}"] + [f"!Series_{k} = {v}" for k, v in self.attrs()]

    def family(self):
        lines = ["^DATABASE = GeoMiame", "!Database_name = Gene Expression Omnibus (GEO)",
                 "!Database_institute = NCBI NLM NIH", "!Database_web_link = http://www.ncbi.nlm.nih.gov/geo",
                 "!Database_email = geo@ncbi.nlm.nih.gov"] + self.record()
        for p in self.platforms:
            lines += p.record()
        for s in self.samples:
            lines += s.record()
        return "\n".join(lines) + "\n"

    def matrix(self, plat):
        smp = [s for s in self.samples if s.plat is plat]
        out = [f"!Series_{k}\t\"{v}\"" for k, v in self.attrs([plat]) if k != "sample_id"]
        out.insert(9, "!Series_sample_id\t\"" + "".join(s.acc + " " for s in smp) + "\"")
        out.append("")
        keys = []
        for k, _ in smp[0].attrs():
            if k not in keys:
                keys.append(k)
        for k in keys:
            per = [[v for kk, v in s.attrs() if kk == k] for s in smp]
            for i in range(max(len(x) for x in per)):
                out.append(f"!Sample_{k}\t" + "\t".join(f"\"{x[i] if i < len(x) else ''}\"" for x in per))
        out += ["!series_matrix_table_begin", "\"ID_REF\"\t" + "\t".join(f"\"{s.acc}\"" for s in smp)]
        out += [f"\"{p}\"\t" + "\t".join(f"{s.values[p]:.4f}" for s in smp) for p, _ in plat.probes]
        return "\n".join(out + ["!series_matrix_table_end"]) + "\n"


def tar_bytes(members):
    buf = io.BytesIO()
    with tarfile.open(fileobj=buf, mode="w", format=tarfile.USTAR_FORMAT) as t:
        for name, data in members:
            info = tarfile.TarInfo(name)
            info.size, info.mtime, info.mode, info.uname, info.gname = len(data), 1705312800, 0o644, "geo", "geo"
            t.addfile(info, io.BytesIO(data))
    return buf.getvalue()


def main():
    if os.path.isdir(OUT):
        shutil.rmtree(OUT)
    gpl1 = Platform("GPL90001", 9000001, GENES, 20)
    gpl2 = Platform("GPL90002", 9100001, GENES[:58], 0, GENES[58:])
    s10 = [Sample(f"GSM9001{i + 1}", gpl1, i >= 3, i % 3 + 1, ["GSE90010", "GSE90020"]) for i in range(6)]
    s21 = [Sample(f"GSM9002{i + 2}", gpl2, i >= 2, i % 2 + 1, ["GSE90021", "GSE90020"]) for i in range(4)]
    gpl1.samples, gpl1.series = s10, ["GSE90010", "GSE90020"]
    gpl2.samples, gpl2.series = s21, ["GSE90021", "GSE90020"]
    summary = "Stand-in series for GEAP's tests: MCF-7 cells treated with a p53 activator or vehicle. Synthetic values: " \
              "ten p53 target genes are up and ten cell-cycle genes down in the treated samples."
    gse10 = Series("GSE90010", "Stand-in: p53 activation in MCF-7 cells (BeadChip 90001)", summary,
                   "Three vehicle and three treated samples.", s10, [gpl1], ["SubSeries of: GSE90020"],
                   [f"{folder('GSE90010')}/suppl/GSE90010_non-normalized.txt.gz"])
    gse21 = Series("GSE90021", "Stand-in: p53 activation in MCF-7 cells (BeadChip 90002)", summary,
                   "Two vehicle and two treated samples.", s21, [gpl2], ["SubSeries of: GSE90020"],
                   [f"{folder('GSE90021')}/suppl/GSE90021_RAW.tar"])
    gse20 = Series("GSE90020", "Stand-in: p53 activation in MCF-7 cells (SuperSeries)",
                   "This SuperSeries is composed of the SubSeries listed below.", "Refer to individual Series",
                   s10 + s21, [gpl1, gpl2], ["SuperSeries of: GSE90010", "SuperSeries of: GSE90021"], [])

    for gse in (gse10, gse21, gse20):
        write(f"{folder(gse.acc)}/soft/{gse.acc}_family.soft.gz", gse.family())
        for p in gse.platforms:
            name = gse.acc if len(gse.platforms) == 1 else f"{gse.acc}-{p.acc}"
            write(f"{folder(gse.acc)}/matrix/{name}_series_matrix.txt.gz", gse.matrix(p))
    for gpl in (gpl1, gpl2):
        fam = ["^DATABASE = GeoMiame", "!Database_name = Gene Expression Omnibus (GEO)",
               "!Database_institute = NCBI NLM NIH", "!Database_web_link = http://www.ncbi.nlm.nih.gov/geo",
               "!Database_email = geo@ncbi.nlm.nih.gov"] + gpl.record() + [l for s in gpl.samples for l in s.record()]
        write(f"{folder(gpl.acc)}/soft/{gpl.acc}_family.soft.gz", "\n".join(fam) + "\n")
        write(gpl.bgx, gpl.bgx_text())
    for s in s10 + s21:
        write(s.suppl, raw_table([s]))
    write(gse10.suppl[0], raw_table(s10))
    members = []
    for s in s21:
        members.append((os.path.basename(s.suppl), open(path(s.suppl), "rb").read()))
    write(gse21.suppl[0], tar_bytes(members))
    flist = ["#Archive/File\tName\tTime\tSize\tType",
             f"Archive\tGSE90021_RAW.tar\t01/15/2024 10:00:00\t{os.path.getsize(path(gse21.suppl[0]))}\tTAR"]
    flist += [f"File\t{n}\t01/15/2024 10:00:00\t{len(d)}\tTXT" for n, d in members]
    write(f"{folder('GSE90021')}/suppl/filelist.txt", "\n".join(flist) + "\n")
    write(f"{folder('GDS9001')}/soft/GDS9001.soft.gz", gds(gse10, gpl1))
    bioconductor(gpl1)


def gds(gse, gpl):
    smp = gse.samples
    lines = ["^DATABASE = Geo", "!Database_name = Gene Expression Omnibus (GEO)", "!Database_institute = NCBI NLM NIH",
             "!Database_web_link = http://www.ncbi.nlm.nih.gov/geo", "!Database_email = geo@ncbi.nlm.nih.gov",
             "!Database_ref = Nucleic Acids Res. 2005 Jan 1;33 Database Issue:D562-6",
             "^DATASET = GDS9001", "!dataset_title = Stand-in: p53 activation effect on MCF-7 cells",
             "!dataset_description = Stand-in DataSet curated from " + gse.acc + " for GEAP's tests.",
             "!dataset_type = Expression profiling by array", "!dataset_platform = " + gpl.acc,
             "!dataset_platform_organism = Homo sapiens", "!dataset_platform_technology_type = oligonucleotide beads",
             f"!dataset_feature_count = {len(gpl.probes)}", "!dataset_sample_organism = Homo sapiens",
             "!dataset_sample_type = RNA", "!dataset_channel_count = 1", f"!dataset_sample_count = {len(smp)}",
             "!dataset_value_type = transformed count", "!dataset_reference_series = " + gse.acc,
             "!dataset_order = none", "!dataset_update_date = " + UPD]
    for i, (name, group) in enumerate((("vehicle", smp[:3]), ("p53 activator", smp[3:]))):
        lines += [f"^SUBSET = GDS9001_{i + 1}", "!subset_dataset_id = GDS9001", "!subset_description = " + name,
                  "!subset_sample_id = " + ",".join(s.acc for s in group), "!subset_type = agent"]
    lines += ["^DATASET = GDS9001", "#ID_REF = Platform reference identifier", "#IDENTIFIER = identifier"]
    lines += [f"#{s.acc} = Value for {s.acc}: {s.title}; src: {s.attrs()[7][1]}" for s in smp]
    lines += ["!dataset_table_begin", "ID_REF\tIDENTIFIER\t" + "\t".join(s.acc for s in smp)]
    lines += [f"{p}\t{g[0] if g else p}\t" + "\t".join(f"{s.values[p]:.4f}" for s in smp) for p, g in gpl.probes]
    return "\n".join(lines + ["!dataset_table_end"]) + "\n"


def bioconductor(gpl):
    """Bioconductor 3.16 (R 4.2): config.yaml, the PACKAGES indexes and one small annotation source package."""
    write("config.yaml", "release_version: \"3.16\"\nr_version_associated_with_release: \"4.2.0\"\n"
                         "devel_version: \"3.17\"\nr_version_associated_with_devel: \"4.3.0\"\n"
                         "r_ver_for_bioc_ver:\n  \"3.15\": \"4.2\"\n  \"3.16\": \"4.2\"\n  \"3.17\": \"4.3\"\n")
    name, ver = "gpl90001annot", "1.0.0"
    desc = {"Package": name, "Title": "Probe annotation of GEAP's stand-in platform GPL90001", "Version": ver,
            "Author": "GEAP stand-in", "Maintainer": "GEAP stand-in <geap@example.org>",
            "Description": "Probe identifiers, gene symbols and Entrez Gene identifiers of the stand-in "
                           "platform GPL90001 served by GEAP's local GEO stand-in.",
            "Depends": "R (>= 4.2.0)", "License": "Artistic-2.0", "biocViews": "AnnotationData, Homo_sapiens"}
    table = "probe\tsymbol\tentrez\n" + "".join(f"{p}\t{g[0]}\t{g[1]}\n" for p, g in gpl.probes if g)
    tgz = io.BytesIO()
    with gzip.GzipFile(filename="", mode="wb", fileobj=tgz, mtime=0) as f:
        f.write(tar_bytes([(f"{name}/DESCRIPTION", "".join(f"{k}: {v}\n" for k, v in desc.items()).encode()),
                           (f"{name}/NAMESPACE", b"# data only\n"),
                           (f"{name}/data/{name}.txt", table.encode())]))
    contrib = "packages/3.16/data/annotation/src/contrib/"
    p = write(f"{contrib}{name}_{ver}.tar.gz", tgz.getvalue(), gz=False)
    md5 = hashlib.md5(open(p, "rb").read()).hexdigest()
    write(contrib + "PACKAGES", f"Package: {name}\nVersion: {ver}\nDepends: R (>= 4.2.0)\nLicense: Artistic-2.0\n"
                                f"MD5sum: {md5}\nNeedsCompilation: no\n")
    write("packages/3.16/bioc/src/contrib/PACKAGES", "")


if __name__ == "__main__":
    main()

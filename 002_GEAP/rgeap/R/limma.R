# Two-colour and single-channel raw data (limma) and their treatment.

# RGList from red/green foreground and background matrices and a gene table.
create.rglist <- function(R, G, Rb = NULL, Gb = NULL, genes = NULL) {
    methods::new("RGList", raw.list(list(R = R, G = G, Rb = Rb, Gb = Gb), genes))
}

# EListRaw from foreground and background matrices and a gene table.
create.elistraw <- function(E, Eb = NULL, genes = NULL) {
    methods::new("EListRaw", raw.list(list(E = E, Eb = Eb), genes))
}

raw.list <- function(mats, genes) {
    l <- lapply(Filter(Negate(is.null), mats), as.matrix)
    if (!is.null(genes)) l$genes <- as.data.frame(genes, stringsAsFactors = FALSE, check.names = FALSE)
    l
}

# Reads Agilent or GenePix files with limma ("mean" or "median" intensities);
# single channel reads the green channel only.
read.maimages.files <- function(files, source = "agilent", value = "median", green.only = FALSE) {
    limma::read.maimages(files, source = paste(source, value, sep = "."),
                         names = limma::removeExt(basename(files)),
                         green.only = green.only, verbose = FALSE)
}

# Treats raw data into an ExpressionSet with limma: background correction
# (normexp method and offset), then normalisation between arrays. Takes an
# RGList, EListRaw, or an ExpressionSet or matrix of raw intensities.
# Two-colour data give log-ratios (M) or mean log2 intensities (A), as ma asks;
# single-channel data log2 intensities.
treat.limma <- function(raw, bg = "normexp", normexp = "saddle", offset = 0,
                        norm = "quantile", cyclic = "fast", ma = "M") {
    if (methods::is(raw, "ExpressionSet")) {
        genes <- Biobase::fData(raw)
        raw <- create.elistraw(Biobase::exprs(raw), genes = if (ncol(genes)) genes)
    } else if (is.matrix(raw) || is.data.frame(raw)) {
        raw <- create.elistraw(raw)
    }
    x <- limma::backgroundCorrect(raw, method = bg, offset = offset,
                                  normexp.method = normexp, verbose = FALSE)
    methods <- c("none", "scale", "quantile", "Aquantile", "Gquantile", "Rquantile",
                 "Tquantile", "cyclicloess")
    m <- match(tolower(norm), tolower(methods))
    x <- limma::normalizeBetweenArrays(x, method = if (is.na(m)) norm else methods[m],
                                       cyclic.method = cyclic)
    idcol <- intersect(c("ProbeName", "ID"), names(x$genes))
    if (length(idcol)) x <- limma::avereps(x, ID = x$genes[[idcol[1L]]])
    values <- if (methods::is(x, "MAList")) x[[toupper(ma)]] else x$E
    if (!is.null(x$genes) && is.null(rownames(values)) ) rownames(values) <- rownames(x$genes)
    eset.build(values, features = x$genes, samples = x$targets)
}

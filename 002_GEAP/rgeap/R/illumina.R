# Illumina BeadArray files: BGX manifests, GenomeStudio matrices, IDAT files.

# The probe table of a BGX manifest (plain or gzipped text), keyed by Probe_Id.
read.illumina.bgx <- function(filename) {
    con <- gzfile(filename, "r")
    lines <- readLines(con, warn = FALSE)
    close(con)
    sections <- grep("^\\[.*\\]\\s*$", lines)
    start <- sections[trimws(lines[sections]) == "[Probes]"]
    if (!length(start)) stop("No [Probes] section in ", filename)
    end <- c(sections[sections > start], length(lines) + 1L)[1L]
    tab <- utils::read.delim(text = lines[(start + 1L):(end - 1L)], check.names = FALSE,
                             stringsAsFactors = FALSE, quote = "", comment.char = "")
    rownames(tab) <- make.unique(as.character(tab[["Probe_Id"]]))
    tab
}

# Reads GenomeStudio (or GEO non-normalised) Illumina tables: the signal
# columns (AVG_Signal, or the numeric sample columns) become the expression
# matrix, the detection p-value columns the "Detection" matrix.
read.illumina.matrices <- function(files) {
    do.call(MergeESets, lapply(files, read.illumina.matrix))
}

read.illumina.matrix <- function(filename) {
    lines <- readLines(filename, warn = FALSE)
    header <- grep("(AVG_Signal|Detection|ID_REF|PROBE_?ID)", lines, ignore.case = TRUE)[1L]
    tab <- utils::read.delim(text = lines[header:length(lines)], check.names = FALSE,
                             stringsAsFactors = FALSE, quote = "", comment.char = "")
    cols <- names(tab)
    idcol <- match(TRUE, toupper(cols) %in% c("PROBEID", "PROBE_ID", "ID_REF", "ID"), nomatch = 1L)
    det <- grep("Detection", cols, ignore.case = TRUE)
    sig <- grep("AVG_Signal", cols, ignore.case = TRUE)
    if (!length(sig)) {
        num <- which(vapply(tab, is.numeric, logical(1L)))
        other <- grep("ARRAY_ADDRESS|NBEADS|STDEV|STDERR|BEAD", cols, ignore.case = TRUE)
        sig <- setdiff(num, c(idcol, det, other))
    }
    ids <- make.unique(as.character(tab[[idcol]]))
    m <- as.matrix(tab[, sig, drop = FALSE])
    dimnames(m) <- list(ids, trimws(sub("[._ ]?AVG_Signal$", "", cols[sig], ignore.case = TRUE)))
    if (length(det) == length(sig)) {
        d <- as.matrix(tab[, det, drop = FALSE])
        dimnames(d) <- dimnames(m)
        eset.build(m, Detection = d)
    } else {
        eset.build(m)
    }
}

# Normalises an Illumina ExpressionSet after transforming it (as beadarray's
# normaliseIllumina does). Transforms: none, log2, neqc (limma; background
# correction, quantile normalisation and log2 in one), vst (lumi).
# Normalisations: none, quantile, qspline, rankinvariant, median, vsn (vsn), rsn (lumi).
treat.illumina.eset <- function(raw, norm = "quantile", transf = "log2") {
    if (identical(transf, "neqc")) {
        x <- create.elistraw(Biobase::exprs(raw))
        if ("Detection" %in% Biobase::assayDataElementNames(raw))
            x$other$Detection <- Biobase::assayDataElement(raw, "Detection")
        x <- limma::neqc(x, detection.p = "Detection")
        return(illumina.result(raw, x$E))
    }
    e <- switch(transf,
                none = Biobase::exprs(raw),
                log2 = { v <- Biobase::exprs(raw); v[v <= 0] <- NA; log2(v) },
                vst = Biobase::exprs(lumi::lumiT(raw, method = "vst")),
                stop("Unknown transformation: ", transf))
    e <- switch(tolower(norm),
                none = e,
                quantile = limma::normalizeBetweenArrays(e, method = "quantile"),
                qspline = affy::normalize.qspline(e, verbose = FALSE, na.rm = TRUE),
                rankinvariant = normalize.rank.invariant(e),
                median = normalize.median(e),
                vsn = vsn::justvsn(e),
                rsn = lumi::rsn(e),
                stop("Unknown normalisation: ", norm))
    illumina.result(raw, e)
}

illumina.result <- function(raw, e) {
    dimnames(e) <- dimnames(Biobase::exprs(raw))
    out <- eset.build(e, features = Biobase::fData(raw), annotation = Biobase::annotation(raw))
    Biobase::phenoData(out) <- Biobase::phenoData(raw)
    out
}

# Shifts each array so that its median is the median of all values.
normalize.median <- function(e) {
    sweep(e, 2L, apply(e, 2L, stats::median, na.rm = TRUE)) + stats::median(e, na.rm = TRUE)
}

# Rank-invariant normalisation to the mean array: probes whose rank in an array
# is close to their rank in the reference fit a line that maps the array.
normalize.rank.invariant <- function(e, threshold = 0.05) {
    ref <- rowMeans(e, na.rm = TRUE)
    rref <- rank(ref, na.last = "keep") / sum(!is.na(ref))
    for (i in seq_len(ncol(e))) {
        x <- e[, i]
        rx <- rank(x, na.last = "keep") / sum(!is.na(x))
        inv <- which(abs(rx - rref) < threshold)
        fit <- stats::lm(ref[inv] ~ x[inv])
        e[, i] <- stats::coef(fit)[1L] + stats::coef(fit)[2L] * x
    }
    e
}

# Reads Illumina IDAT files with their BGX manifest (limma::read.idat, which needs illuminaio).
read.illumina.idat <- function(files, bgx) {
    limma::read.idat(files, bgx)
}

# Barcode and first `n` array address ids of an IDAT file (illuminaio).
check.illumina.idat <- function(filename, n = 1000L) {
    idat <- illuminaio::readIDAT(filename)
    list(barcode = as.character(idat$Barcode),
         arrayids = utils::head(as.character(rownames(idat$Quants)), n))
}

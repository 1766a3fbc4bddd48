# GEO files (series matrix, SOFT) and plain text tables.

# Reads a serialized R object (the files GEAP exports with saveRDS).
read.rds.file <- function(filename) readRDS(filename)

# Reads a GEO series matrix file: the ExpressionSet, or only its matrix.
read.gse.matrix <- function(filename, as.eset = TRUE) {
    eset <- GEOquery::getGEO(filename = filename, getGPL = FALSE)
    if (as.eset) eset else Biobase::exprs(eset)
}

# Table of a single-object SOFT file (one sample or one platform), keyed by its
# first column (ID_REF or ID); sample values are numeric.
read.soft.table <- function(filename) {
    obj <- GEOquery::getGEO(filename = filename)
    soft.table(obj)
}

soft.table <- function(obj) {
    tab <- as.data.frame(GEOquery::Table(obj), stringsAsFactors = FALSE, check.names = FALSE)
    rownames(tab) <- make.unique(as.character(tab[[1L]]))
    tab <- tab[, -1L, drop = FALSE]
    if (methods::is(obj, "GSM")) tab[] <- lapply(tab, as.numeric.if)
    tab
}

# Numeric when every present value reads as a number ("null" counts as missing).
as.numeric.if <- function(v) {
    if (is.numeric(v)) return(v)
    s <- trimws(as.character(v))
    s[s %in% c("", "null", "NULL", "NA", "NaN")] <- NA
    n <- suppressWarnings(as.numeric(s))
    if (all(is.na(n) == is.na(s))) n else v
}

# Reads a SOFT family file with several samples: an ExpressionSet with one
# column per sample (its VALUE column) and the platform table as feature data.
read.multisoft.file <- function(filename) {
    gse <- GEOquery::getGEO(filename = filename)
    gsms <- GEOquery::GSMList(gse)
    values <- lapply(gsms, function(gsm) {
        tab <- soft.table(gsm)
        stats::setNames(tab[["VALUE"]], rownames(tab))
    })
    ids <- unique(unlist(lapply(values, names), use.names = FALSE))
    m <- vapply(values, function(v) as.numeric(v[ids]), numeric(length(ids)))
    m <- matrix(m, nrow = length(ids), dimnames = list(ids, names(gsms)))
    samples <- data.frame(title = vapply(gsms, function(g) paste(GEOquery::Meta(g)$title, collapse = " "), ""),
                          row.names = names(gsms), stringsAsFactors = FALSE)
    gpls <- GEOquery::GPLList(gse)
    features <- NULL
    if (length(gpls)) {
        platf <- soft.table(gpls[[1L]])
        features <- platf[match(ids, rownames(platf)), , drop = FALSE]
    }
    eset.build(m, features = features, samples = samples,
               annotation = if (length(gpls)) names(gpls)[1L] else character(0))
}

# Reads `nrows` table rows (after a header line) starting at byte `pos` of a
# text file; the first column gives the row names.
read.table.at <- function(filename, pos, nrows) {
    con <- file(filename, "r")
    on.exit(close(con))
    seek(con, where = pos)
    lines <- readLines(con, n = nrows + 1L, warn = FALSE)
    tab <- utils::read.delim(text = lines, check.names = FALSE, stringsAsFactors = FALSE,
                             na.strings = c("", "NA", "null"), comment.char = "")
    rownames(tab) <- make.unique(as.character(tab[[1L]]))
    tab[, -1L, drop = FALSE]
}

# One row per value of `idcol`: numbers are averaged, the `nameref` column keeps
# its distinct values (joined by " /// "), other columns keep their first value.
summarize.rows.by.col <- function(df, idcol, nameref = NULL) {
    df <- as.data.frame(df, stringsAsFactors = FALSE, check.names = FALSE)
    ids <- as.character(df[[idcol]])
    keep <- !is.na(ids) & nzchar(ids)
    df <- df[keep, , drop = FALSE]
    ids <- ids[keep]
    groups <- factor(ids, levels = unique(ids))
    out <- data.frame(row.names = levels(groups))
    for (cn in setdiff(names(df), idcol)) {
        v <- df[[cn]]
        out[[cn]] <- if (identical(cn, nameref)) {
            vapply(split(as.character(v), groups), function(s) {
                s <- unique(s[!is.na(s) & nzchar(s)])
                paste(s, collapse = " /// ")
            }, "")
        } else if (is.numeric(v)) {
            as.vector(tapply(v, groups, mean, na.rm = TRUE))
        } else {
            as.character(v)[!duplicated(groups)]
        }
    }
    out
}

# Reads tab-separated expression tables (first column: probe identifiers,
# numeric columns: samples, other columns: platform data) into one ExpressionSet.
read.txt.eset <- function(files) {
    esets <- lapply(files, function(f) {
        tab <- utils::read.delim(f, check.names = FALSE, stringsAsFactors = FALSE,
                                 na.strings = c("", "NA", "null"), comment.char = "")
        rownames(tab) <- make.unique(as.character(tab[[1L]]))
        df.to.eset(tab[, -1L, drop = FALSE])
    })
    do.call(MergeESets, esets)
}

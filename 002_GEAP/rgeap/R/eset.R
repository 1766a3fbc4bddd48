# ExpressionSets: building them from tables, merging them, attaching platform tables.

# An ExpressionSet from an expression matrix, a feature table and a sample table.
eset.build <- function(exprs, features = NULL, samples = NULL, annotation = character(0), ...) {
    exprs <- as.matrix(exprs)
    if (is.null(rownames(exprs))) rownames(exprs) <- as.character(seq_len(nrow(exprs)))
    if (is.null(colnames(exprs)) && ncol(exprs) > 0L) colnames(exprs) <- paste0("V", seq_len(ncol(exprs)))
    assay <- Biobase::assayDataNew(exprs = exprs, ...)
    eset <- methods::new("ExpressionSet", assayData = assay, annotation = annotation)
    if (!is.null(features) && ncol(features) > 0L) {
        features <- as.data.frame(features, stringsAsFactors = FALSE)
        rownames(features) <- rownames(exprs)
        Biobase::featureData(eset) <- Biobase::AnnotatedDataFrame(features)
    }
    if (!is.null(samples) && ncol(samples) > 0L) {
        samples <- as.data.frame(samples, stringsAsFactors = FALSE)
        rownames(samples) <- colnames(exprs)
        Biobase::phenoData(eset) <- Biobase::AnnotatedDataFrame(samples)
    }
    eset
}

# A table as an ExpressionSet: numeric columns become the expression matrix,
# the other columns the feature (platform) data. An ExpressionSet is returned as is.
df.to.eset <- function(df) {
    if (methods::is(df, "ExpressionSet")) return(df)
    if (is.matrix(df) && is.numeric(df)) return(eset.build(df))
    if (is.null(dim(df))) df <- matrix(df, ncol = 1L, dimnames = list(names(df), NULL))
    df <- as.data.frame(df, stringsAsFactors = FALSE, check.names = FALSE)
    num <- vapply(df, is.numeric, logical(1L))
    m <- as.matrix(df[, num, drop = FALSE])
    rownames(m) <- rownames(df)
    eset.build(m, features = df[, !num, drop = FALSE])
}

# TRUE when the object carries expression values (an ExpressionSet with a
# non-empty matrix, or a table with numeric columns).
eset.has.matrix <- function(x) {
    if (methods::is(x, "ExpressionSet")) return(all(dim(Biobase::exprs(x)) > 0L))
    if (is.matrix(x)) return(is.numeric(x) && all(dim(x) > 0L))
    is.data.frame(x) && nrow(x) > 0L && any(vapply(x, is.numeric, logical(1L)))
}

# TRUE when the ExpressionSet has feature (platform) columns.
eset.has.platform <- function(eset) {
    methods::is(eset, "ExpressionSet") && ncol(Biobase::fData(eset)) > 0L
}

# Sample names of an ExpressionSet, or column names of a matrix.
sample.names <- function(x) {
    if (methods::is(x, "ExpressionSet")) Biobase::sampleNames(x) else colnames(x)
}

# Merges ExpressionSets (or tables, turned into ExpressionSets): the rows are the
# union of the probes, the samples are appended (a later sample of the same name
# replaces the earlier one), feature and sample tables are joined.
MergeESets <- function(...) {
    esets <- lapply(list(...), df.to.eset)
    Reduce(mergeTwoESets, esets)
}

mergeTwoESets <- function(a, b) {
    rows <- union(Biobase::featureNames(a), Biobase::featureNames(b))
    keepA <- setdiff(Biobase::sampleNames(a), Biobase::sampleNames(b))
    cols <- c(keepA, Biobase::sampleNames(b))
    elems <- intersect(Biobase::assayDataElementNames(a), Biobase::assayDataElementNames(b))
    assay <- lapply(stats::setNames(elems, elems), function(el) {
        ma <- Biobase::assayDataElement(a, el)
        mb <- Biobase::assayDataElement(b, el)
        m <- matrix(NA_real_, length(rows), length(cols), dimnames = list(rows, cols))
        if (length(keepA)) m[rownames(ma), keepA] <- ma[, keepA, drop = FALSE]
        if (ncol(mb)) m[rownames(mb), colnames(mb)] <- mb
        m
    })
    features <- join.tables(list(Biobase::fData(a), Biobase::fData(b)), rows)
    pa <- Biobase::pData(a)[keepA, , drop = FALSE]
    samples <- join.tables(list(Biobase::pData(b), pa), cols)
    ann <- Biobase::annotation(a)
    if (!length(ann)) ann <- Biobase::annotation(b)
    do.call(eset.build, c(list(exprs = assay$exprs, features = features, samples = samples,
                               annotation = ann), assay[names(assay) != "exprs"]))
}

# Joins tables by row name over `rows`; earlier tables have precedence, later ones fill gaps.
join.tables <- function(tables, rows) {
    out <- data.frame(row.names = rows)
    for (tab in tables) {
        if (!ncol(tab)) next
        at <- match(rownames(tab), rows)
        for (cn in names(tab)) {
            col <- tab[[cn]]
            if (is.factor(col)) col <- as.character(col)
            if (is.null(out[[cn]])) out[[cn]] <- col[rep(NA_integer_, length(rows))]
            gap <- !is.na(at) & is.na(out[[cn]][at])
            out[[cn]][at[gap]] <- col[gap]
        }
    }
    out
}

# The platform table keyed by its `idcol` column (row names when empty).
platform.keyed <- function(platf, idcol = "") {
    platf <- as.data.frame(platf, stringsAsFactors = FALSE, check.names = FALSE)
    if (nzchar(idcol)) {
        ids <- as.character(platf[[idcol]])
        keep <- !is.na(ids) & nzchar(ids) & !duplicated(ids)
        platf <- platf[keep, , drop = FALSE]
        rownames(platf) <- ids[keep]
    }
    platf
}

# Adds the platform columns to the feature data of an ExpressionSet, matching
# its probes to the platform's `idcol` (or row names).
eset.merge.platform <- function(eset, platf, idcol = "") {
    eset <- df.to.eset(eset)
    platf <- platform.keyed(platf, idcol)
    f <- Biobase::fData(eset)
    matched <- platf[match(Biobase::featureNames(eset), rownames(platf)), , drop = FALSE]
    for (cn in names(matched)) f[[cn]] <- matched[[cn]]
    rownames(f) <- Biobase::featureNames(eset)
    Biobase::featureData(eset) <- Biobase::AnnotatedDataFrame(f)
    eset
}

# An ExpressionSet without samples whose features are the platform's rows.
eset.from.platform <- function(platf, idcol = "") {
    platf <- platform.keyed(platf, idcol)
    m <- matrix(numeric(0), nrow = nrow(platf), ncol = 0L, dimnames = list(rownames(platf), NULL))
    eset.build(m, features = platf)
}

# Replaces the feature data of an ExpressionSet by the platform rows of its probes.
eset.insert.platform <- function(eset, platf) {
    platf <- as.data.frame(platf, stringsAsFactors = FALSE, check.names = FALSE)
    f <- platf[match(Biobase::featureNames(eset), rownames(platf)), , drop = FALSE]
    rownames(f) <- Biobase::featureNames(eset)
    Biobase::featureData(eset) <- Biobase::AnnotatedDataFrame(f)
    eset
}

# The platform table of an ExpressionSet (its feature data), or the table itself.
platform.data <- function(x) {
    if (methods::is(x, "ExpressionSet")) Biobase::fData(x)
    else as.data.frame(x, stringsAsFactors = FALSE, check.names = FALSE)
}

# Drops the probes holding a missing (NA), not-a-number or infinite value.
eset.remove.invalid <- function(eset, na = TRUE, nan = TRUE, inf = TRUE) {
    eset <- df.to.eset(eset)
    m <- Biobase::exprs(eset)
    bad <- matrix(FALSE, nrow(m), ncol(m))
    if (na) bad <- bad | (is.na(m) & !is.nan(m))
    if (nan) bad <- bad | is.nan(m)
    if (inf) bad <- bad | is.infinite(m)
    eset[rowSums(bad) == 0L, ]
}

# The expression values as a data frame, with the platform columns first when given.
eset.to.data.frame <- function(x, platf = NULL) {
    m <- if (methods::is(x, "ExpressionSet")) Biobase::exprs(x) else as.matrix(x)
    df <- as.data.frame(m, stringsAsFactors = FALSE, check.names = FALSE)
    if (is.null(platf)) return(df)
    platf <- as.data.frame(platf, stringsAsFactors = FALSE, check.names = FALSE)
    p <- platf[match(rownames(m), rownames(platf)), , drop = FALSE]
    rownames(p) <- rownames(m)
    cbind(p, df)
}

# The platform rows (columns `cols`) of the probes of a comparison result.
platform.cols.for <- function(result, platf, cols) {
    ids <- rownames(if (is.list(result) && !is.data.frame(result)) result$results else result)
    p <- as.data.frame(platf, stringsAsFactors = FALSE, check.names = FALSE)
    p <- p[match(ids, rownames(p)), intersect(cols, names(p)), drop = FALSE]
    rownames(p) <- ids
    p
}

# Writes a table (csv or tab-separated txt) as GEAP exports it.
write.matrix.file <- function(x, file, format = "txt", quote = TRUE, row.names = TRUE, append = FALSE) {
    if (methods::is(x, "ExpressionSet")) x <- Biobase::exprs(x)
    sep <- if (identical(tolower(format), "csv")) "," else "\t"
    utils::write.table(x, file = file, sep = sep, quote = quote, append = append,
                       row.names = row.names, col.names = if (isTRUE(row.names)) NA else TRUE)
    invisible(file)
}

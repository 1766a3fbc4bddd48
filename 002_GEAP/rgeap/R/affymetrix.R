# Affymetrix CEL files, their annotation packages and their treatment.

# The header of a CEL file as "key=value" strings; "Platform" is the chip type.
read.cel.headers <- function(filename) {
    h <- affyio::read.celfile.header(filename, info = "full")
    dims <- h[["CEL dimensions"]]
    values <- c(Platform = h$cdfName,
                CDFName = affy::cleancdfname(h$cdfName),
                Cols = dims[["Cols"]], Rows = dims[["Rows"]],
                ScanDate = if (length(h$ScanDate)) h$ScanDate else "")
    paste0(names(values), "=", values)
}

# Reads CEL files into an AffyBatch (affy).
read.affy.celfiles <- function(files) {
    affy::ReadAffy(filenames = files)
}

# Reads CEL files into a FeatureSet (oligo), optionally naming its pd. package.
read.oligo.celfiles <- function(files, pkgname = NULL) {
    if (is.null(pkgname)) oligo::read.celfiles(files, verbose = FALSE)
    else oligo::read.celfiles(files, pkgname = pkgname, verbose = FALSE)
}

# Treats an AffyBatch into an ExpressionSet: gcrma or plier by their packages,
# otherwise affy's expresso with the given background correction,
# normalisation ("none" skips it), PM correction and summary methods.
treat.affybatch <- function(raw, pkg = "expresso", bg = "rma", norm = "quantiles",
                            pmcorrect = "pmonly", summary = "medianpolish") {
    switch(tolower(pkg),
           gcrma = gcrma::gcrma(raw),
           plier = plier::justPlier(raw),
           affy::expresso(raw, bgcorrect.method = bg,
                          normalize = !identical(norm, "none"),
                          normalize.method = if (identical(norm, "none")) NULL else norm,
                          pmcorrect.method = pmcorrect, summary.method = summary,
                          verbose = FALSE))
}

# Treats a FeatureSet into an ExpressionSet with oligo: background correction,
# normalisation ("none" skips either) and summary of the PM probes.
treat.oligo.fset <- function(raw, bg = "rma", norm = "quantile", summary = "medianpolish") {
    norm <- sub("^quantiles", "quantile", norm)
    x <- raw
    if (!identical(bg, "none")) x <- oligo::backgroundCorrect(x, method = bg, verbose = FALSE)
    if (!identical(norm, "none")) x <- oligo::normalize(x, method = norm, verbose = FALSE)
    pmi <- oligo::pmindex(x)
    probes <- oligo::probeNames(x)
    e <- oligo::summarize(Biobase::exprs(x)[pmi, , drop = FALSE], probes = probes,
                          method = summary, verbose = FALSE)
    colnames(e) <- Biobase::sampleNames(raw)
    out <- eset.build(e, annotation = Biobase::annotation(raw))
    Biobase::phenoData(out) <- Biobase::phenoData(raw)
    out
}

# The object a package exports under its own name (cdf environment, pd. object,
# probe table), also when the package was loaded from its sources.
package.object <- function(pkg) {
    tryCatch(getExportedValue(pkg, pkg),
             error = function(e) get(pkg, envir = asNamespace(pkg)))
}

first.n <- function(x, limit) if (limit >= 0) utils::head(x, limit) else x

# Probe set names of a CDF environment package.
cdf.probe.names <- function(pkg, limit = -1L) {
    first.n(sort(ls(package.object(pkg))), limit)
}

# Probe set names of a platform design (pd.) package.
pd.probe.names <- function(pkg, limit = -1L) {
    sql <- "SELECT DISTINCT man_fsetid FROM featureSet"
    if (limit >= 0) sql <- paste(sql, "LIMIT", as.integer(limit))
    DBI::dbGetQuery(oligoClasses::db(package.object(pkg)), sql)[[1L]]
}

# Probe set names of a probe sequence package.
probe.probe.names <- function(pkg, limit = -1L) {
    first.n(unique(as.data.frame(package.object(pkg))[["Probe.Set.Name"]]), limit)
}

# Builds a CDF environment package from a CDF file; returns its folder.
make.cdf.pkg <- function(cdffile, pkgname, organism = "undefined", outdir = tempdir()) {
    # make.cdf.package finds its templates with path.package, which needs it attached.
    if (!"package:makecdfenv" %in% search()) attachNamespace("makecdfenv")
    makecdfenv::make.cdf.package(filename = basename(cdffile), packagename = pkgname,
                                 cdf.path = dirname(cdffile), package.path = outdir,
                                 species = organism, compress = FALSE, unlink = TRUE,
                                 verbose = FALSE)
    file.path(outdir, pkgname)
}

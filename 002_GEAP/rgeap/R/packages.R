# R packages.

# The Bioconductor version in use ("3.16"); without network, the one that
# matches this R version.
bioc.version <- function() {
    v <- suppressWarnings(tryCatch(BiocManager::version(), error = function(e) NULL))
    if (is.null(v) || inherits(v, "version_sentinel"))
        v <- tools:::.BioC_version_associated_with_R_version()
    as.character(v)
}

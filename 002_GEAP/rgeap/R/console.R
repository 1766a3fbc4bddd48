# Helpers the console commands of GEAP call.

# Evaluates R code sent as base64 (UTF-8) in the global environment.
callFromBase64 <- function(code) {
    alphabet <- c(LETTERS, letters, 0:9, "+", "/")
    digits <- match(strsplit(gsub("[^A-Za-z0-9+/]", "", code), "")[[1L]], alphabet) - 1L
    bits <- as.vector(vapply(digits, function(d) as.integer(intToBits(d))[6:1], integer(6)))
    bits <- bits[seq_len(length(bits) - length(bits) %% 8L)]
    bytes <- packBits(as.integer(matrix(bits, nrow = 8L)[8:1, , drop = FALSE]), "raw")
    text <- rawToChar(bytes)
    Encoding(text) <- "UTF-8"
    eval(parse(text = text), envir = globalenv())
}

# TRUE when Bioconductor's site answers.
testBioCConnection <- function(url = "https://bioconductor.org/config.yaml") {
    ok <- tryCatch({
        con <- url(url)
        on.exit(close(con))
        length(suppressWarnings(readLines(con, n = 1L, warn = FALSE))) > 0L
    }, error = function(e) FALSE)
    isTRUE(ok)
}

# TRUE when every value of a matrix, data frame or ExpressionSet is finite.
isIntegral <- function(m) {
    if (methods::is(m, "ExpressionSet")) m <- Biobase::exprs(m)
    m <- as.matrix(m)
    is.numeric(m) && all(is.finite(m))
}

# Rebuilds GEAP's multi-valued factor: for each row, `sizes` indexes (0-based)
# into `levels`, laid out one row after the other in `indexes`.
multifactor <- function(indexes, sizes, levels) {
    structure(list(levels = as.character(levels),
                   indexes = as.integer(indexes) + 1L,
                   sizes = as.integer(sizes)),
              class = "multifactor")
}

# Gene Ontology: annotation from GAF files and enrichment tests.

# Reads a GAF (GO annotation file) into a list GO term -> genes, the genes named
# by `idtype`: "symbol" (column 3), "genename" (10), "alias" (11, split on "|"),
# or any other identifier type (column 2, the database object id). The
# attribute "ontology" gives each term's ontology (BP, MF, CC).
gaf2genelist <- function(filename, idtype = "symbol") {
    gaf <- utils::read.delim(filename, header = FALSE, comment.char = "!", quote = "",
                             colClasses = "character", fill = TRUE)
    gaf <- gaf[!grepl("NOT", gaf[[4L]]), , drop = FALSE]
    genes <- switch(idtype, symbol = gaf[[3L]], genename = gaf[[10L]], alias = gaf[[11L]], gaf[[2L]])
    terms <- gaf[[5L]]
    if (identical(idtype, "alias")) {
        parts <- strsplit(genes, "|", fixed = TRUE)
        terms <- rep(terms, lengths(parts))
        genes <- unlist(parts, use.names = FALSE)
    }
    keep <- !is.na(genes) & nzchar(genes)
    go2genes <- lapply(split(genes[keep], terms[keep]), unique)
    aspect <- c(P = "BP", F = "MF", C = "CC")[gaf[[9L]]]
    attr(go2genes, "ontology") <- aspect[match(names(go2genes), gaf[[5L]])]
    names(attr(go2genes, "ontology")) <- names(go2genes)
    go2genes
}

# Enrichment of `genes` in the GO terms of `ontology` (classic algorithm, Fisher
# test): each term counts its genes and those of its descendants (GO.db).
# Other algorithms and tests are topGO's. Returns a table GO.ID, Term,
# Annotated, Significant, Expected, pvalue, adj.pvalue sorted by p-value.
go.enrichment <- function(genes, go2genes, universe = NULL, ontology = "BP",
                          algorithm = "classic", test = "fisher", min.size = 5L,
                          adjust.method = "fdr") {
    if (!identical(algorithm, "classic") || !identical(test, "fisher"))
        return(topGO::runTest(go2genes, algorithm = algorithm, statistic = test))
    ont <- attr(go2genes, "ontology")
    if (!is.null(ont)) go2genes <- go2genes[!is.na(ont[names(go2genes)]) & ont[names(go2genes)] == ontology]
    ancestors <- switch(ontology, BP = GO.db::GOBPANCESTOR, MF = GO.db::GOMFANCESTOR,
                        CC = GO.db::GOCCANCESTOR)
    anc <- AnnotationDbi::mget(names(go2genes), ancestors, ifnotfound = NA)
    terms <- lapply(names(go2genes), function(t) {
        a <- anc[[t]]
        c(t, a[!is.na(a) & a != "all"])
    })
    term <- unlist(mapply(rep, terms, each = lengths(go2genes), SIMPLIFY = FALSE), use.names = FALSE)
    gene <- unlist(mapply(rep, go2genes, times = lengths(terms), SIMPLIFY = FALSE), use.names = FALSE)
    if (is.null(universe)) universe <- unique(gene)
    keep <- gene %in% universe
    sets <- lapply(split(gene[keep], term[keep]), unique)
    sets <- sets[lengths(sets) >= min.size]
    genes <- intersect(unique(genes), universe)
    size <- lengths(sets)
    hits <- vapply(sets, function(s) sum(s %in% genes), integer(1L))
    p <- stats::phyper(hits - 1L, size, length(universe) - size, length(genes), lower.tail = FALSE)
    res <- data.frame(GO.ID = names(sets),
                      Term = unname(vapply(AnnotationDbi::mget(names(sets), GO.db::GOTERM, ifnotfound = NA),
                                           function(x) if (isS4(x)) AnnotationDbi::Term(x) else NA_character_, "")),
                      Annotated = size, Significant = hits,
                      Expected = size * length(genes) / length(universe),
                      pvalue = p, adj.pvalue = stats::p.adjust(p, method = adjust.method),
                      row.names = NULL, stringsAsFactors = FALSE)
    res[order(res$pvalue), , drop = FALSE]
}

# The genes of each GO term in an organism annotation package (org.*.eg.db), named
# as `idtype` says, in the shape gaf2genelist gives.
orgdb2genelist <- function(orgdb, idtype = "symbol") {
    db <- getExportedValue(orgdb, orgdb)
    col <- switch(idtype, symbol = "SYMBOL", genename = "GENENAME", alias = "ALIAS", genbank = "ACCNUM",
                  ensembl = "ENSEMBL", entrez = "ENTREZID", toupper(idtype))
    tab <- suppressMessages(AnnotationDbi::select(db, keys = AnnotationDbi::keys(db, "GO"),
                                                  columns = col, keytype = "GO"))
    tab <- tab[!is.na(tab[[col]]), , drop = FALSE]
    go2genes <- lapply(split(tab[[col]], tab$GO), unique)
    attr(go2genes, "ontology") <- tab$ONTOLOGY[match(names(go2genes), tab$GO)]
    names(attr(go2genes, "ontology")) <- names(go2genes)
    go2genes
}

# Draws the first `n` terms of `res` (go.enrichment's table) with their ancestors
# as a layered graph (GO.db parent relations, roots on top) into the PNG `file`;
# the terms of `res` are coloured by p-value.
go.graph <- function(res, file, ontology = "BP", n = 10L) {
    parents <- switch(ontology, BP = GO.db::GOBPPARENTS, MF = GO.db::GOMFPARENTS, CC = GO.db::GOCCPARENTS)
    ancestors <- switch(ontology, BP = GO.db::GOBPANCESTOR, MF = GO.db::GOMFANCESTOR,
                        CC = GO.db::GOCCANCESTOR)
    top <- utils::head(res$GO.ID, n)
    nodes <- unique(c(top, unlist(AnnotationDbi::mget(top, ancestors, ifnotfound = NA), use.names = FALSE)))
    nodes <- nodes[!is.na(nodes) & nodes != "all"]
    par <- AnnotationDbi::mget(nodes, parents, ifnotfound = NA)
    edges <- data.frame(from = unlist(par, use.names = FALSE), to = rep(names(par), lengths(par)),
                        stringsAsFactors = FALSE)
    edges <- unique(edges[edges$from %in% nodes, , drop = FALSE])
    depth <- stats::setNames(integer(length(nodes)), nodes)
    repeat {
        d <- pmax(depth, c(tapply(depth[edges$from] + 1L, factor(edges$to, nodes), max, default = 0L)))
        if (identical(d, depth)) break
        depth <- d
    }
    x <- stats::setNames(numeric(length(nodes)), nodes)
    for (l in sort(unique(depth))) {
        lv <- nodes[depth == l]
        key <- vapply(lv, function(t) mean(c(x[edges$from[edges$to == t]], 0)), numeric(1L))
        x[lv[order(key)]] <- (seq_along(lv) - 0.5) / length(lv)
    }
    p <- res$pvalue[match(nodes, res$GO.ID)]
    ramp <- grDevices::colorRampPalette(c("#FFFFB2", "#F03B20"))(10)
    fill <- ifelse(nodes %in% top, ramp[pmin(10L, 1L + floor(-log10(pmax(p, 1e-10))))], "white")
    labels <- paste(nodes, substr(AnnotationDbi::Term(nodes), 1L, 24L), sep = "\n")
    grDevices::png(file, width = 1400, height = 1000, res = 110)
    on.exit(grDevices::dev.off())
    graphics::par(mar = c(1, 1, 2, 1))
    graphics::plot.new()
    graphics::plot.window(xlim = c(0, 1), ylim = c(-max(depth) - 0.5, 0.5))
    graphics::title(paste("GO graph (", ontology, ")", sep = ""))
    graphics::segments(x[edges$from], -depth[edges$from], x[edges$to], -depth[edges$to], col = "grey50")
    cex <- 0.55
    w <- graphics::strwidth(labels, cex = cex) / 2 + 0.005
    h <- graphics::strheight(labels, cex = cex) / 2 + 0.08
    graphics::rect(x - w, -depth - h, x + w, -depth + h, col = fill, border = "grey30")
    graphics::text(x, -depth, labels, cex = cex)
    invisible(file)
}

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
    term <- rep(names(go2genes), lengths(go2genes))
    gene <- unlist(go2genes, use.names = FALSE)
    for (t in names(anc)) {
        a <- anc[[t]]
        a <- a[!is.na(a) & a != "all"]
        if (length(a)) {
            term <- c(term, rep(a, each = length(go2genes[[t]])))
            gene <- c(gene, rep(go2genes[[t]], times = length(a)))
        }
    }
    sets <- lapply(split(gene, term), unique)
    if (is.null(universe)) universe <- unique(gene)
    sets <- lapply(sets, intersect, universe)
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

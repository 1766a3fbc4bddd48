# Differential expression between two groups of samples (limma).

# Compares the `exp` samples with the `ctrl` samples of an ExpressionSet or
# matrix. do.log2 takes log2 of data that do not look logged already (as GEO2R
# does); ebayes is "ebayes" (moderated t) or "treat" (t relative to the `lfc`
# threshold). Returns list(results = table with ID, logFC, AveExpr, t, P.Value,
# adj.P.Val[, B]; plot = matrix with ctrl, exp, logFC and nlogpval per probe).
DiffExprCompare <- function(x, exp, ctrl, ebayes = "ebayes", do.log2 = TRUE,
                             adjust.method = "fdr", lfc = 0) {
    m <- if (methods::is(x, "ExpressionSet")) Biobase::exprs(x) else as.matrix(x)
    m <- m[, c(exp, ctrl), drop = FALSE]
    if (do.log2 && looks.unlogged(m)) {
        m[which(m <= 0)] <- NaN
        m <- log2(m)
    }
    group <- factor(rep(c("exp", "ctrl"), c(length(exp), length(ctrl))), levels = c("exp", "ctrl"))
    design <- stats::model.matrix(~ 0 + group)
    colnames(design) <- levels(group)
    fit <- limma::lmFit(m, design)
    fit <- limma::contrasts.fit(fit, limma::makeContrasts(contrasts = "exp-ctrl", levels = design))
    tab <- if (identical(tolower(ebayes), "treat")) {
        limma::topTreat(limma::treat(fit, lfc = lfc), number = Inf, sort.by = "none",
                        adjust.method = adjust.method)
    } else {
        limma::topTable(limma::eBayes(fit), number = Inf, sort.by = "none",
                        adjust.method = adjust.method)
    }
    tab <- cbind(ID = rownames(tab), tab, stringsAsFactors = FALSE)
    plot <- cbind(ctrl = rowMeans(m[, ctrl, drop = FALSE], na.rm = TRUE),
                  exp = rowMeans(m[, exp, drop = FALSE], na.rm = TRUE),
                  logFC = tab$logFC, nlogpval = -log10(tab$P.Value))
    list(results = tab, plot = plot)
}

# GEO2R's test for data that are not on a log scale.
looks.unlogged <- function(m) {
    q <- stats::quantile(m, c(0, 0.25, 0.5, 0.75, 0.99, 1), na.rm = TRUE)
    (q[5L] > 100) || (q[6L] - q[1L] > 50 && q[2L] > 0)
}

# Array quality metrics: the plots and outlier tests of arrayQualityMetrics,
# computed with base R graphics.

# Writes nine PNG plots of `x` (ExpressionSet or matrix) into `outdir` and
# finds outlier arrays by three tests. `intgroup` names sample columns that
# colour the arrays; near/far colours span the distance heat map.
# Returns list(summary = data.frame(index, title, outliers: one row per array,
# the 0-based tests that mark it, comma separated: 0 distances, 1 boxplots,
# 2 MA plots), images = named paths hm, outhm, pca, box, outbox, dens, ma, outma, msd).
qmetrics.analyze <- function(x, outdir, do.log = TRUE, intgroup = character(0),
                             near.color = "#FFFFFF", far.color = "#08306B") {
    samples <- NULL
    if (methods::is(x, "ExpressionSet")) {
        samples <- Biobase::pData(x)
        x <- Biobase::exprs(x)
    }
    m <- as.matrix(x)
    if (do.log) {
        m[which(m <= 0)] <- NA
        m <- log2(m)
    }
    m <- m[rowSums(is.finite(m)) == ncol(m), , drop = FALSE]
    n <- ncol(m)
    names <- colnames(m)
    if (is.null(names)) names <- as.character(seq_len(n))
    colours <- qm.colours(samples, intgroup, n)
    dir.create(outdir, recursive = TRUE, showWarnings = FALSE)
    images <- stats::setNames(file.path(outdir, paste0("qm_", c("hm", "outhm", "pca", "box", "outbox",
                                                               "dens", "ma", "outma", "msd"), ".png")),
                              c("hm", "outhm", "pca", "box", "outbox", "dens", "ma", "outma", "msd"))
    plot.to <- function(key, expr) {
        grDevices::png(images[[key]], width = 900, height = 700, res = 110)
        on.exit(grDevices::dev.off())
        expr
    }

    # Distances between arrays: mean absolute difference.
    d <- as.matrix(stats::dist(t(m), method = "manhattan")) / nrow(m)
    dimnames(d) <- list(names, names)
    dscore <- rowSums(d)
    dfence <- upper.fence(dscore)
    plot.to("hm", {
        ramp <- grDevices::colorRampPalette(c(near.color, far.color))(64)
        graphics::par(mar = c(8, 8, 3, 2))
        graphics::image(seq_len(n), seq_len(n), d, col = ramp, axes = FALSE, xlab = "", ylab = "",
                        main = "Distances between arrays")
        graphics::axis(1, seq_len(n), names, las = 2, cex.axis = 0.7)
        graphics::axis(2, seq_len(n), names, las = 2, cex.axis = 0.7)
    })
    plot.to("outhm", score.plot(dscore, dfence, names, "Sum of distances to other arrays"))

    # Principal components.
    pc <- stats::prcomp(t(m))
    plot.to("pca", {
        xy <- pc$x[, 1:min(2L, ncol(pc$x)), drop = FALSE]
        if (ncol(xy) < 2L) xy <- cbind(xy, 0)
        graphics::plot(xy, col = colours, pch = 19, xlab = "PC1", ylab = "PC2",
                       main = "Principal component analysis")
        graphics::text(xy, labels = names, pos = 3, cex = 0.7)
    })

    # Intensity distributions: Kolmogorov-Smirnov statistic against all arrays.
    pooled <- as.vector(m)
    ks <- vapply(seq_len(n), function(i) {
        unname(suppressWarnings(stats::ks.test(m[, i], pooled))$statistic)
    }, numeric(1L))
    kfence <- upper.fence(ks)
    plot.to("box", {
        graphics::par(mar = c(8, 4, 3, 2))
        graphics::boxplot(as.data.frame(m), col = colours, las = 2, outline = FALSE,
                          names = names, main = "Array intensity distributions", cex.axis = 0.7)
    })
    plot.to("outbox", score.plot(ks, kfence, names, "Kolmogorov-Smirnov statistic"))
    plot.to("dens", {
        dens <- apply(m, 2L, stats::density, na.rm = TRUE)
        graphics::plot(NULL, xlim = range(vapply(dens, function(z) range(z$x), numeric(2L))),
                       ylim = c(0, max(vapply(dens, function(z) max(z$y), numeric(1L)))),
                       xlab = "Intensity", ylab = "Density", main = "Density estimates")
        for (i in seq_len(n)) graphics::lines(dens[[i]], col = colours[i])
    })

    # MA plots against the median array; Hoeffding's D of M on A.
    med <- apply(m, 1L, stats::median)
    hd <- vapply(seq_len(n), function(i) hoeffding.d(m[, i] + med, m[, i] - med), numeric(1L))
    plot.to("ma", {
        k <- ceiling(sqrt(n))
        graphics::par(mfrow = c(ceiling(n / k), k), mar = c(2, 2, 2, 1))
        for (i in seq_len(n)) {
            graphics::plot((m[, i] + med) / 2, m[, i] - med, pch = 20, cex = 0.4, main = names[i],
                           xlab = "A", ylab = "M")
            graphics::abline(h = 0, col = "red")
        }
    })
    plot.to("outma", score.plot(hd, 0.15, names, "Hoeffding's D (MA plot)"))

    # Standard deviation against the rank of the mean.
    plot.to("msd", {
        mean.rank <- rank(rowMeans(m))
        sds <- apply(m, 1L, stats::sd)
        o <- order(mean.rank)
        graphics::plot(mean.rank, sds, pch = 20, cex = 0.4, col = "grey40", xlab = "Rank of mean",
                       ylab = "Standard deviation", main = "Mean-SD dependence")
        w <- max(3L, 2L * (length(o) %/% 20L) + 1L)
        graphics::lines(mean.rank[o], stats::runmed(sds[o], min(w, length(o) - (1L - length(o) %% 2L))),
                        col = "red", lwd = 2)
    })

    flags <- cbind(dscore > dfence, ks > kfence, hd > 0.15)
    summary <- data.frame(index = seq_len(n) - 1L, title = names,
                          outliers = apply(flags, 1L, function(f) paste(which(f) - 1L, collapse = ",")),
                          stringsAsFactors = FALSE)
    list(summary = summary, images = images)
}

qm.colours <- function(samples, intgroup, n) {
    groups <- intersect(intgroup, names(samples))
    if (!length(groups)) return(rep("steelblue", n))
    f <- interaction(samples[, groups, drop = FALSE], drop = TRUE)
    grDevices::rainbow(nlevels(f), v = 0.8)[as.integer(f)]
}

# Boxplot upper fence (third quartile plus 1.5 interquartile ranges).
upper.fence <- function(v) {
    q <- stats::quantile(v, c(0.25, 0.75))
    q[[2L]] + 1.5 * (q[[2L]] - q[[1L]])
}

score.plot <- function(score, fence, names, title) {
    graphics::par(mar = c(8, 4, 3, 2))
    graphics::barplot(score, names.arg = names, las = 2, cex.names = 0.7, main = title,
                      col = ifelse(score > fence, "firebrick", "grey70"))
    graphics::abline(h = fence, lty = 2)
}

# Hoeffding's D statistic (scaled as Hmisc's hoeffd, 30 times the original),
# on at most `max.n` evenly spaced points.
hoeffding.d <- function(x, y, max.n = 1000L) {
    if (length(x) > max.n) {
        keep <- round(seq(1, length(x), length.out = max.n))
        x <- x[keep]
        y <- y[keep]
    }
    n <- length(x)
    if (n < 5L) return(NA_real_)
    r <- rank(x)
    s <- rank(y)
    q <- 1 + rowSums(outer(x, x, ">") & outer(y, y, ">"))
    d1 <- sum((q - 1) * (q - 2))
    d2 <- sum((r - 1) * (r - 2) * (s - 1) * (s - 2))
    d3 <- sum((r - 2) * (s - 2) * (q - 1))
    30 * ((n - 2) * (n - 3) * d1 + d2 - 2 * (n - 2) * d3) / (n * (n - 1) * (n - 2) * (n - 3) * (n - 4))
}

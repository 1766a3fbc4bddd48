using System.Diagnostics;
using System.IO;
using Xunit;

namespace GEAP.Tests
{
    // RCommands is not in the build yet (it waits for MainWindow, AnalysisSession, Directories and the R layer),
    // so these tests send the R code its members send to GEAP's R package rgeap, through Rscript.
    public class RCommandsTests
    {
        private static string[] runR(string code)
        {
            var script = Path.GetTempFileName();
            File.WriteAllText(script, code);
            try
            {
                var start = new ProcessStartInfo("Rscript", $"--vanilla \"{script}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (var r = Process.Start(start))
                {
                    var error = r.StandardError.ReadToEndAsync();
                    var output = r.StandardOutput.ReadToEnd();
                    r.WaitForExit();
                    Assert.True(r.ExitCode == 0, error.Result);
                    return output.TrimEnd('\n').Split('\n');
                }
            }
            finally
            {
                File.Delete(script);
            }
        }

        [Fact]
        public void ATableBecomesAnExpressionSetWithItsPlatformColumns()
        {
            var lines = runR(@"
df <- data.frame(gene = c('A', 'B', 'C'), s1 = c(1, 2, 3), s2 = c(4, 5, 6), row.names = c('p1', 'p2', 'p3'))
eset <- rgeap::df.to.eset(df)
cat(class(eset), paste(Biobase::sampleNames(eset), collapse = ','), paste(Biobase::featureNames(eset), collapse = ','),
    paste(Biobase::fData(eset)$gene, collapse = ','), Biobase::exprs(eset)['p2', 's2'], sep = '\n')");

            Assert.Equal(new[] { "ExpressionSet", "s1,s2", "p1,p2,p3", "A,B,C", "5" }, lines);
        }

        [Fact]
        public void LimmaComparisonFindsTheGenesGoingUpAndDown()
        {
            var lines = runR(@"
set.seed(7)
m <- matrix(2^rnorm(600, 8, 0.2), 100, 6, dimnames = list(paste0('g', 1:100), paste0('s', 1:6)))
m[1:3, 1:3] <- m[1:3, 1:3] * 8
m[4:6, 1:3] <- m[4:6, 1:3] / 8
res <- rgeap::DiffExprCompare(m, c('s1', 's2', 's3'), c('s4', 's5', 's6'), 'ebayes', do.log2 = TRUE, adjust.method = 'fdr')
t <- res$results
cat(paste(t$ID[t$adj.P.Val < 0.05 & t$logFC > 0], collapse = ','), paste(t$ID[t$adj.P.Val < 0.05 & t$logFC < 0], collapse = ','),
    paste(colnames(res$plot), collapse = ','), sep = '\n')");

            Assert.Equal(new[] { "g1,g2,g3", "g4,g5,g6", "ctrl,exp,logFC,nlogpval" }, lines);
        }

        [Fact]
        public void ASavedSessionLoadsBackInAnotherR()
        {
            var file = Path.GetTempFileName();
            try
            {
                runR($@"
eset <- rgeap::df.to.eset(data.frame(gene = c('A', 'B'), s1 = c(1.5, 2.5), row.names = c('p1', 'p2')))
platf <- rgeap::platform.data(eset)
other <- 1
save(list = c('eset', 'platf'), file = '{file}')");
                var lines = runR($@"
load('{file}', envir = globalenv())
cat(paste(sort(ls()), collapse = ','), Biobase::exprs(eset)['p2', 's1'], paste(platf$gene, collapse = ','), sep = '\n')");

                Assert.Equal(new[] { "eset,platf", "2.5", "A,B" }, lines);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

namespace GEAP.Enums.GO
{
    using GEAP.Classes.Helpers;
    using GEAP.StaticMethods.Locals;
    using GEAP.StaticMethods.Modifiers;

    /// <summary>
    /// Each member's first EnumOption argument is its key; the remaining arguments are display
    /// labels, Portuguese then English where both are given. The enums in this file have no
    /// explicit values and no data-contract tokens, so numbers follow declaration order. Classic is
    /// 0, the value an unset field holds, which matches its "(Padrão)" label. Inserting or
    /// reordering members shifts every later value. The key string, not the member name, is the
    /// stable text for each member: Weight01 is keyed "weight01" and ParentChild is keyed
    /// "parentchild".
    /// </summary>
    public enum AlgorithmTypes
    {
        /// <summary>
        /// Algoritmo clássico.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("classic", "Clássico (Padrão)", "Classic (Default)")]
        Classic,

        /// <summary>
        /// Algoritmo Elim, para bases de dados enriquecidas.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("elim", "Elim")]
        Elim,

        /// <summary>
        /// Algoritmo ponderado.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("weight", "Ponderado", "Weighted")]
        Weight,

        /// <summary>
        /// Algoritmo ponderado (tipo 01).
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("weight01", "Poderado (tipo 01)", "Weighted (01 type)")]
        Weight01,

        /// <summary>
        /// Algoritmo LEA.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("lea", "LEA")]
        Lea,

        /// <summary>
        /// Algoritmo elaborado para dados GeneOntology.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("parentchild", "Parent-Child")]
        ParentChild,
    }

    /// <summary>
    /// Base de comparações de referência para o teste estatístico realizado.
    /// </summary>
    public enum IdentifierRefSet
    {
        /// <summary>
        /// Todos os genes da plataforma do enriquecimento realizado.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("all", "Todos os genes anotados", "All annotated genes")]
        AllGenes,

        /// <summary>
        /// Apenas os genes presentes no subconjunto.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("selected", "Apenas os genes selecionados", "Selected genes only")]
        SelectedGenesOnly,
    }

    /// <summary>
    /// Identificadores suportados para indexação no <see cref="TopGOResult"/>.
    /// </summary>
    public enum IdentifierType
    {
        /// <summary>
        /// Nome do Gene.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("genename", "Gene Name")]
        Name,

        /// <summary>
        /// Símbolo do gene.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("symbol", "Gene Symbol")]
        Symbol,

        /// <summary>
        /// Indexador do gene.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("alias", "Gene Alias")]
        Alias,

        /// <summary>
        /// Indexador do gene em GenBank.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("genbank", "GenBank")]
        GenBank,

        /// <summary>
        /// Indexador Ensembl.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("ensembl", "Ensembl")]
        Ensembl,

        /// <summary>
        /// Indexador ENTREZ gene.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("entrez", "Entrez")]
        Entrez,

        /// <summary>
        /// Indexador Reference Sequence.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("refseq", "RefSeq")]
        RefSeq,

        /// <summary>
        /// Indexador UniGene.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("unigene", "UniGene")]
        UniGene,

        /// <summary>
        /// Indexador UniProt
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("uniprot", "UniProt")]
        UniProt,
    }

    /// <summary>
    /// Subsets de Gene Ontology
    /// </summary>
    public enum OntologySubset
    {
        /// <summary>
        /// Biological Process
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("BP", "Processo biológico", "Biological process")]
        BP,

        /// <summary>
        /// Molecular Function.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("MF", "Função molecular", "Molecular function")]
        MP,

        /// <summary>
        /// Cellular Component
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("CC", "Componente celular", "Cellular component")]
        CC,
    }

    /// <summary>
    /// Métodos de testes estatísticos suportados pelo GeapGO.
    /// </summary>
    public enum TestTypes
    {
        /// <summary>
        /// Exact test.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("fisher", "Fisher (Padrão)", "Fisher (Default)")]
        Fisher,

        /// <summary>
        /// Kolmogorov-Smirnov test.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("ks", "Kolmogorov-Smirnov (KS)")]
        KS,

        /// <summary>
        /// Student's t test.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("t", "Teste t (Student)", "Student's t-test")]
        Ttest,

        /// <summary>
        /// Teste Global de Goeman.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("globaltest", "Teste global de Goeman", "Goeman's globaltest")]
        GlobalTest,

        /// <summary>
        /// Soma.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("sum", "Soma (sum)", "Sum")]
        Sum,

        /// <summary>
        /// KS com correção de empate.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("ks.ties", "KS por empates", "KS ties")]
        KSTies,
    }
}

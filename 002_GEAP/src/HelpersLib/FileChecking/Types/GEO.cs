/*
 * Registers two GEO file checks, one for SOFT and platform annotation files and one for series
 * matrix files, each pairing a validator that reads a file's header and first rows with a loader
 * that later reads the accepted files. The validators store parsed header fields in each
 * InputFile's AttachedInfo, under their own "!Series_", "!Sample_" or "!Platform_" keys plus
 * GEOIDKEY and SMPIDSKEY, and add platform or series dependencies. The loaders index those
 * AttachedInfo entries directly, so validation must have filled them first. The loaders then copy
 * the header fields into loadPars.GeoData and send R commands after running the GEO query
 * functions script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using RalvoNor.Extensions.Text;
using RalvoNor.Extensions.Data;
using GEAP.IO;
using RCommands;


namespace GEAP.FileChecking.Types
{
  /// <summary>
  ///   The FileChecking module abstraction of GEO files (SOFT and series matrix).<br />
  /// </summary>
  /// <seealso cref="FileCheck"/> 
  static class GEO
  {
    #region infos
    /// <summary>
    /// The loaders read both keys with the dictionary indexer, so a file whose validation did not
    /// set them will fail there.
    /// </summary>
    const string GEOIDKEY = "GEOID";
    const string SMPIDSKEY = "SMPIDS";

    /// <summary>
    ///   Provides the customized, advanced <see cref="FileCheck"/>s implemented in this class.
    /// </summary>
    public static IEnumerable<FileCheck> GetChecks()
    {
      var c = new FileCheck( "geo_soft", "Simple Omnibus Format in Text", FileCheck.InfoType.Outros, FileCheck.DataSource.GEO );
      c.ValidationMethod = checkSoft;
      c.Extensions = FileExtension.Create(("SOFT", "soft", 1), ("Annotation", "annot", 1), ("Texto", "txt", 80));
      c.FileLoadMethod = loadSoft;
      yield return c;

      yield return new FileCheck( "geo_gse_matrix", LanguageManaging.Eng( "Matriz de Série GEO", "GEO series matrix" ), FileCheck.InfoType.Série, FileCheck.DataSource.GEO )
      {
        ValidationMethod = checkGSEMatrix,
        Extensions = FileExtension.Create("Texto", "txt", 70),
        FileLoadMethod =loadGSEMatrix
  }; ;
    }

    private static ValidationStatus checkSoft( InputFile inputFile )
    {
      // A first line such as "^SERIES = GSE123" yields type SERIES and accession GSE123; the end
      // anchor makes the lazy \w+? still take the whole accession.
      var rxid = new Regex( @"^\^(?<type>SERIES|SAMPLE|PLATFORM) = (?<geo_accession>\w+?)$" );

      // ReadLines is lazy, so each later First, Take or Skip reads the file again from its start
      // rather than continuing where the last call stopped.
      IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);
      // Fewer than five lines means the file is not treated as this format at all, rather than as
      // misformatted.
      if (!lines.HasAtLeast( 5 ))
        return ValidationStatus.None;

      Match cline = rxid.Match(lines.First());

      string type, gid;
      //try guess if it is a platform annotation file
      if (!cline.Success)
      {
        if(lines.First().Equals("^Annotation") && lines.Take(50).Any( l => l.StartsWithIgCase( "!Annotation_platform = GPL")))
        {
          type = "PLATFORM";
          // Cutting at the prefix length minus three keeps the "GPL" part, so
          // "!Annotation_platform = GPL570" gives "GPL570".
          gid = lines.Take(50).First( l => l.StartsWithIgCase( "!Annotation_platform = GPL" ) ).Substring( "!Annotation_platform = GPL".Length - 3 );
        }
        else
          return ValidationStatus.None;
      }
      else
      {
        type = cline.Groups["type"].Value;
        gid = cline.Groups["geo_accession"].Value;
      }
      
      inputFile.GroupName = gid;
      inputFile.AttachedInfo[GEOIDKEY] = gid; ;

      // Only PLATFORM can reach the last branch, because the header regex and the annotation path
      // allow no other type.
      inputFile.InfoType = type.EqualsIgCase( "SERIES" ) ? FileCheck.InfoType.Série : type.EqualsIgCase( "SAMPLE" ) ? FileCheck.InfoType.Amostra : FileCheck.InfoType.Plataforma;

      var re = new Regex( @"^(?<key>\!(?:Series|Sample|Platform)_[^\t\r\n]+?) = (?<value>.+?)$", RegexOptions.Compiled );
      Match m;

      bool dtablefind = false, agilent = false;
      // i counts lines read so far, with the header already counted. When the loop breaks on the
      // line at zero-based index k, i equals k+1, so Skip(i) later starts at the line right after
      // the break line.
      int spotidcol = 0, genBankIDCol = -1, i = 1;

      var attach = new Dictionary<string, List<string>>();
      var seen_ids = new HashSet<string>();

      foreach (string line in lines.Skip(i))
      {
        i++;
        if (re.TryMatch( line, out m ))
        {
          string key = m.Groups["key"].Value, value = m.Groups["value"].Value;
          if (!attach.ContainsKey( key ))
            attach[key] = new List<string>();

          attach[key].Add( value );

          // seen_ids keeps a repeated platform or series id from adding a second dependency. A
          // sample or series file is also regrouped under its platform id.
          if (key.EndsWith( "platform_id" ) && seen_ids.Add( value ))
          {
            inputFile.Dependencies.Add( new FileDependency( value, false, FileCheck.InfoType.Plataforma ) { SourceURL = GeoWeb.GetHttpLinkFromID( value, true ), RenameGroupOnSolve = RenameGroupOnSolve.TargetToSelf } ) ;
            if (inputFile.InfoType.HasAny( FileCheck.InfoType.Amostra, FileCheck.InfoType.Série ))
              inputFile.GroupName = value;
          }
          else if (inputFile.InfoType == FileCheck.InfoType.Amostra && key.EndsWith( "series_id" ) && seen_ids.Add( value ))
          {
            inputFile.Dependencies.Add( new FileDependency( value, false, FileCheck.InfoType.Série ) { SourceURL = GeoWeb.GetBriefHttpDirectoryLinkFromID( value ), DependencyType = DependencyType.GeoHeaderInfo} ) ;
          }
        }

        else if (agilent == false && inputFile.InfoType == FileCheck.InfoType.Plataforma && line.StartsWithIgCase( "#ID = Agilent" ))
        {
          agilent = true;
          inputFile.Source = FileCheck.DataSource.Agilent;
        }
        else if (agilent && line.StartsWith( "ID\tCOL\tROW\tNAME" ) || !agilent && line.Trim().Equals( "!" + type.ToLowerInvariant() + "_table_begin" ))
        {
          dtablefind = true;
          if (!agilent)
            break;

          // Only Agilent files reach this line. For every other file spotidcol stays 0 and
          // genBankIDCol stays -1, so column 0 later serves as the probe id.
          spotidcol = Array.IndexOf( line.Split( '\t' ), "SPOT_ID" );
          genBankIDCol = Array.IndexOf( line.Split( '\t' ), "GB_ACC" );

          if (spotidcol == -1 || genBankIDCol == -1)
            return ValidationStatus.Misformatted;

          break;
        }
      }

      // A key that repeats in the header is stored once, with its values joined by newlines in
      // file order.
      foreach (var attachKV in attach)
        inputFile.AttachedInfo[attachKV.Key] = string.Join( "\n", attachKV.Value );

      // check for lazzy file
      if (!dtablefind)
      {
        // A header-only file still validates, but it is marked "brief" and without full content,
        // so loadSoft will not send it to R.
        inputFile.AttachedInfo["amount"] = "brief";
        inputFile.HasFullContent = false;
        return ValidationStatus.Validated;
      }

      // For non-Agilent files this is the table header row. For Agilent files the break line was
      // the header itself, so this is the first data row. Either way, a row without a tab counts
      // as misformatted.
      int cellCount = (lines.Skip(i).FirstOrDefault() ?? "").Split('\t').Length ;
      if (cellCount <= 1) return ValidationStatus.Misformatted;

      // Only the next 100 rows with the same tab count as the reference row are counted. For
      // example, 80 such rows give "full", 30 give "quick" and 0 give "brief".
      IEnumerable<string> consLines = lines.Skip(i + 1).Take( 100 ).Where( l => l.Count( c => c == '\t' ) == cellCount - 1 );
      int tnl = consLines.Count();
      inputFile.AttachedInfo["amount"] = tnl > 50 ? "full" : tnl <= 50 && tnl > 0 ? "quick" : "brief";

      if (tnl > 50)
      {
        // For Agilent files the id list is rebuilt from every matching row to the end of the file.
        // Other files keep the 100-row sample.
        if (agilent && genBankIDCol != -1)
          consLines = lines.Skip( i + 1 ).Where( l => l.Count( c => c.Equals( '\t' ) ) == cellCount - 1 );
        foreach (var spl in consLines.Select( l => l.Split( '\t' ) ))
        {
          // Agilent rows without a GB_ACC value are skipped, so ProbeIdListNames and
          // ProbeIdListIds stay the same length, one entry per kept row.
          string id = spl[spotidcol];
          if (genBankIDCol != -1)
          {
            if (!string.IsNullOrEmpty( spl[genBankIDCol] ))
            {
              inputFile.ProbeIdListNames.Add( spl[genBankIDCol] ?? "" );
              inputFile.ProbeIdListIds.Add( id );
            }
          }
          else
            inputFile.ProbeIdListNames.Add( id );
        }
      }
      else inputFile.HasFullContent = false;

      return ValidationStatus.Validated;
    }

    private static ValidationStatus checkGSEMatrix( InputFile inputFile )
    {

      IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);
      if (!lines.HasAtLeast( 5 ))
        return ValidationStatus.None;

      // The first line must look like !Series_title followed by a tab and a quoted value;
      // otherwise the file is not a series matrix.
      var cre = new Regex (@"^(?<info>\!(?:(?:Series_)|(?:Sample_))[^\t\r\n]+?)\t\""(?<value>.+?)\""$", RegexOptions.Compiled ) ;
      if (!cre.IsMatch( lines.First() ))
        return ValidationStatus.None;

      // A data row is an optionally quoted probe name followed by one or more tab-separated
      // numeric cells.
      var rxr = new Regex( @"^\""*?(?<probe>[^\t\r\n]+?)\""*?(?:\t[\d.,]+?)+?$", RegexOptions.Compiled );
      var seenIDs = new List<string>();

      int ndatac = 0;
      var smpAttachInfo = new Dictionary<string, List<string>>();
      var smpInfo = new Dictionary<string, string>();
      foreach (var line in lines)
      {
        if (line.StartsWith( "!Series_" ))
        {
          // Splitting into two parts at most keeps any tabs inside a series value; only the outer
          // quotes are trimmed.
          string[] spl = line.Split( new[] { '\t' }, 2 );
          string info = spl[0];
          string val = spl[1].Trim( '\"' );

          if (!smpAttachInfo.ContainsKey( info ))
            smpAttachInfo[info] = new List<string>();

          smpAttachInfo[info].Add( val );

          if (info.EndsWith( "geo_accession" ))
            inputFile.AttachedInfo[GEOIDKEY] = val;
          else if (info.EndsWith( "platform_id" ))
          {
            inputFile.Dependencies.Add( new FileDependency( val, false, FileCheck.InfoType.Plataforma ) { DependencyType = DependencyType.GeoHeaderInfo, SourceURL = GeoWeb.GetHttpLinkFromID( val, true ) } );
          inputFile.GroupName = val;
        }

      }
        else if (line.StartsWith( "!Sample_" ))
      {
          // Sample rows have one cell per sample, so each cell is unquoted and the cells are
          // joined back with tabs. loadGSEMatrix splits them again by position.
          string[] spl = line.Split( '\t' );
          string info = spl[0];
          string val = string.Join( "\t", spl.Skip( 1 ).Select( ie => ie.Trim( '\"' ) ) );
          smpInfo[info] = val;
          if (info.EndsWith( "geo_accession" ))
            inputFile.AttachedInfo[SMPIDSKEY] = val;
        }
        
        else if (rxr.IsMatch( line ))
      {
          ndatac++;
          seenIDs.Add( rxr.Match( line ).Groups["probe"].Value );
        }

        // Scanning stops at the tenth data row, so only header lines that come before it are
        // collected.
        if (ndatac == 10) break;
      }

      if ((!inputFile.AttachedInfo.ContainsKey( GEOIDKEY ) || !inputFile.AttachedInfo.ContainsKey( SMPIDSKEY ) ))
        return ValidationStatus.Misformatted;

      foreach (var kv in smpAttachInfo)
        inputFile.AttachedInfo[kv.Key] = string.Join( "\n", kv.Value );

      foreach (var kv in smpInfo)
        inputFile.AttachedInfo[kv.Key] = kv.Value;

      // The header fields are attached before this check, so a file with fewer than ten data rows
      // still carries them when it is returned as misformatted.
      if (ndatac != 10)
        return ValidationStatus.Misformatted;

      return ValidationStatus.Validated;
    }
    #endregion

    #region GEO file and series information read

    private static bool loadSoft( IEnumerable<InputFile> files, FileLoadPars loadPars )
    {
      loadPars.UpdateProgress( 5, LanguageManaging.Eng( "Carregando bibliotecas e funções...", "Loading libraries and functions..." ) );
      RConsole.ExecuteFunctionScript( RMethods.GeoQueryFunctions );
      loadPars.UpdateProgress( 50, LanguageManaging.Eng( "Carregando arquivos SOFT...", "Loading SOFT files..." ) );

      // Every Validated path in checkSoft sets "amount", but only "full" files are read into R
      // here.
      IEnumerable<InputFile> fullRLoad = files.Where( f => f.AttachedInfo["amount"].Equals( "full" ) );
      if (fullRLoad.Any())
      {
        // When genepix and agilent are both listed, genepix wins, using GB_ACC with SPOT_ID as the
        // alternative column. With neither listed, both id columns are passed to R as NULL.
        if (fullRLoad.All( f => f.InfoType == FileCheck.InfoType.Plataforma ))
        {
          string probesc = "NULL";
          string altProblesc = "NULL";
          if (loadPars.KeyExists( "manufacturer" ))
          {
            var mans = new HashSet<string>( loadPars[ "manufacturer" ] );
            if (mans.Contains( "agilent" ))
              probesc = "'SPOT_ID'";
            if (mans.Contains( "genepix" ))
            {
              probesc = "'GB_ACC'";
              altProblesc = "'SPOT_ID'";
            }
          }

          // Platform-only loads fill PlatfRName. Mixed or sample and series loads fill ESetRName,
          // and also copy its feature data to PlatfRName when a platform is present.
          RConsole.LongRunCommands( loadPars.ProcessArgs, loadPars.PlatfRName + " = readFilesSOFT(" + fullRLoad.Select( f => f.FilePath ).AsRVector() + ", idCol = " + probesc + ", altIdCol = " + altProblesc + ")" );
    }
        else RConsole.LongRunCommands( loadPars.ProcessArgs, loadPars.ESetRName + " = dfToExpressionSet(readFilesSOFT(" + fullRLoad.Select( df => df.FilePath ).AsRVector() + "))",
          "if(hasPlatform(" + loadPars.ESetRName + ")) { " + loadPars.PlatfRName + " = " + loadPars.ESetRName + "@featureData@data }" );
      }

      // Header fields are copied for all files, including brief and quick ones, keyed by each
      // file's GEO accession.
      foreach (InputFile inputFile in files)
      { 
        string gid = inputFile.AttachedInfo[GEOIDKEY];
        foreach (var kv in inputFile.AttachedInfo.Where( ai => ai.Key.StartsWith( "!Series_" ) ))
          loadPars.GeoData.SeriesInfo.AddIfNotExists( gid, kv.Key, kv.Value );

        foreach (var kv in inputFile.AttachedInfo.Where( ai => ai.Key.StartsWith( "!Sample_" ) ))
          loadPars.GeoData.SamplesInfo.AddIfNotExists( gid, kv.Key, kv.Value );

        foreach (var kv in inputFile.AttachedInfo.Where( ai => ai.Key.StartsWith( "!Platform_" ) ))
          loadPars.GeoData.PlatformInfo.AddIfNotExists( gid, kv.Key, kv.Value );
      }

      return true;
    }

    private static bool loadGSEMatrix( IEnumerable<InputFile> files, FileLoadPars loadPars )
    {
      loadPars.UpdateProgress( 5, LanguageManaging.Eng( "Carregando informações...", "Loading information..." ) );
      foreach (InputFile inputFile in files)
      {
        string gid = inputFile.AttachedInfo[GEOIDKEY];
        // Sample values are matched to accessions by position, and extra values past the last
        // accession are dropped. For example, SMPIDS "GSM1\tGSM2" with "!Sample_title" "A\tB"
        // gives GSM1 the title A and GSM2 the title B.
        string[] sids = inputFile.AttachedInfo[SMPIDSKEY].Split('\t');
        foreach (var kv in inputFile.AttachedInfo.Where(ai => ai.Key.StartsWith("!Series_")))
          loadPars.GeoData.SeriesInfo.AddIfNotExists(gid, kv.Key, kv.Value);

       // the samples have been attached as tabular fields
        foreach ( var kv in inputFile.AttachedInfo.Where( ai => ai.Key.StartsWith( "!Sample_" ) ) ) {
          string[] vals = kv.Value.Split('\t');
          for ( int i = 0 ; i < vals.Length && i < sids.Length ; i++ )
            loadPars.GeoData.SamplesInfo.AddIfNotExists( sids[i], kv.Key, vals[i] );
        }
      }

      loadPars.UpdateProgress( 10, LanguageManaging.Eng( "Carregando módulos...", "Loading modules..." ) );
      // The R helpers are loaded only after the header fields are copied. All files are then read
      // together in one GSEreadMatrices call into ESetRName.
      RConsole.ExecuteFunctionScript( RMethods.GeoQueryFunctions );

      loadPars.UpdateProgress( 50, LanguageManaging.Eng( "Carregando matrizes de série...", "Loading series matrix..." ) );
      string files_arg = files.Select( f => f.FilePath ).AsRVector();
      RConsole.LongRunCommands( loadPars.ProcessArgs, loadPars.ESetRName + " = GSEreadMatrices(" + files_arg + ")" );

      return true;
    }
    #endregion
  }
}

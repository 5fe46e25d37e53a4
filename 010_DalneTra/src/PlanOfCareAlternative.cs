/*
 * Defines two serializable entity classes that Entity Framework maps, through data annotations, to
 * the planofcarealternative and information tables. Both derive from BaseQAProperties and tie a
 * row to a document through DocumentID. Every property simply reads and writes its backing field,
 * with no checks or conversions.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using LanraZo;

namespace DalneTra
{
  [Serializable]
  [Table("planofcarealternative")]
  public class PlanOfCareAlternative : BaseQAProperties
  {
    private int _planOfCareaAlternativeID;
    private int _documentID;
    private string _planOfCare;

    /// <summary>
    /// Entity Framework needs a parameterless constructor to materialise rows.
    /// </summary>
    public PlanOfCareAlternative(){}

    /// <summary>
    /// By Entity Framework convention, an int key marked [Key] is generated by the database as an
    /// identity value.
    /// </summary>
    [Key]
    public int PlanOfCareAlternativeID
    {
      get { return _planOfCareaAlternativeID; }
      set { _planOfCareaAlternativeID = value; }
    }

    /// <summary>
    /// Plain integer column linking the plan of care to a document; no relationship is declared
    /// here.
    /// </summary>
    public int DocumentID
    {
      get { return _documentID; }
      set { _documentID = value; }
    }

    public string PlanOfCare
    {
      get { return _planOfCare; }
      set { _planOfCare = value; }
    }

  }

  /// <summary>
  /// Same pattern as PlanOfCareAlternative, with one string column per recorded item.
  /// </summary>
  [Serializable]
  [Table("information")]
  public class Information : BaseQAProperties
  {
    private int _informationId;
    private int _documentId;
    private string _refBy;
    private string _refBy_name;
    private string _incDate;
    private string _tmelstCont;
    private string _dtePrevExm;
    private string _examLoc;
    private string _labsTreat;
    private string _MPSAECH;
    private string _toxStep;
    private string _filed51A;
    private string _DSSOFF;
    private string _rptTown;
    private string _restrain;

    public Information()
    {
    }

    /// <summary>
    /// Primary key, set by the database on insert under the same convention.
    /// </summary>
    [Key]
    public int InformationID
    {
      get { return _informationId; }
      set { _informationId = value; }
    }

    public int DocumentID
    {
      get { return _documentId; }
      set { _documentId = value; }
    }

    public string RefBy
    {
      get { return _refBy; }
      set { _refBy = value; }
    }

    public string RefByName
    {
      get { return _refBy_name; }
      set { _refBy_name = value; }
    }

    /// <summary>
    /// Held as a free-text string, so no date format is checked here; DtePrevExm is likewise a
    /// string.
    /// </summary>
    public string IncDate
    {
      get { return _incDate; }
      set { _incDate = value; }
    }

    public string TmelstCont
    {
      get { return _tmelstCont; }
      set { _tmelstCont = value; }
    }

    public string DtePrevExm
    {
      get { return _dtePrevExm; }
      set { _dtePrevExm = value; }
    }

    public string ExamLoc
    {
      get { return _examLoc; }
      set { _examLoc = value; }
    }

    public string LabsTreat
    {
      get { return _labsTreat; }
      set { _labsTreat = value; }
    }

    public string MPSAECH
    {
      get { return _MPSAECH; }
      set { _MPSAECH = value; }
    }

    public string ToxStep
    {
      get { return _toxStep; }
      set { _toxStep = value; }
    }

    public string Filed51A
    {
      get { return _filed51A; }
      set { _filed51A = value; }
    }

    public string DSSOFF
    {
      get { return _DSSOFF; }
      set { _DSSOFF = value; }
    }

    public string RptTown
    {
      get { return _rptTown; }
      set { _rptTown = value; }
    }

    public string Restrain
    {
      get { return _restrain; }
      set { _restrain = value; }
    }
  }
}

/*
 * Tracks export progress for a bound UI: Label, Value and IsIndeterminate raise PropertyChanged,
 * and Max is recomputed on each read from the table constructors of the current phase. Callers
 * first pass the TableConstructorsManager to InitTableConstructorManager, then start each phase
 * with a StartAssemble method, which selects the phase, checks cancellation and resets Value to 0;
 * each AddRow call then adds 1 to Value. Cancellation is cooperative: CancelMethod only sets the
 * flag and label, and the next CheckCancellation throws the stored exception.
 */
using Welletec.Polynom.ExchangeFileExport.Properties;
using Welletec.Polynom.ExchangeFileExport.TableConstructors;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Data;
using System;
using System.ComponentModel;

namespace Welletec.Polynom.ExchangeFileExport.Model
{
	public class ProgressController: INotifyPropertyChanged
	{
    private bool _canceled;
    private double _value;
    private string _label;
    private bool _isIndeterminate = true;
    public double Min;
    /// <summary>
    /// One exception instance is created with the controller and thrown by every CheckCancellation
    /// after cancelling, so each throw carries the same object.
    /// </summary>
    private Exception exception = new Exception(Resources.ExchangeFileExport_OpearationIsAbortedByUser);
    private TableConstructorsManager _tableConstructorsManager;
    private bool _isProcessDatas;
    private bool _isProcessDocuments;
    private bool _isProcessViewpoints;
    public event EventHandler CanceledEvent;
    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChange(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public void CancelMethod()
    {
      Label = Resources.ExchangeFileExport_CancellingProcess;
      _canceled= true;
    }
    /// <summary>
    /// The three phase properties act as a one-of-three selector: setting any of them to true
    /// clears the other two, and assigning false leaves all flags unchanged.
    /// </summary>
    private bool IsProcessDatas {
      get => _isProcessDatas;
      set
      {
        if (value)
        {
          _isProcessDatas = true;
          _isProcessDocuments = false;
          _isProcessViewpoints = false;
        }
      } 
    }
    private bool IsProcessDocuments
    {
      get => _isProcessDocuments;
      set
      {
        if (value)
        {
          _isProcessDatas = false;          
          _isProcessDocuments = true;
          _isProcessViewpoints = false;

        }
      } }
    private bool IsProcessViewpoints
    {
      get => _isProcessViewpoints;
      set
      {
        if (value)
        {
          _isProcessDatas = false;
          _isProcessDocuments = false;
          _isProcessViewpoints = true;
        }
      }
    }
    /// <summary>
    /// Every read while cancelled raises CanceledEvent again, so a loop polling this property
    /// notifies subscribers on each poll.
    /// </summary>
    public bool Canceled
    {
      get
      {
        if(_canceled)
          CanceledEvent?.Invoke(this, new EventArgs());
        return _canceled;
      }
    }    
    public string Label { get => _label; set
      {
        this._label = value;      
        OnPropertyChange("Label");
      } }    

    public double Value
    {
      get => _value;
      set
      {
        _value = value; 
        OnPropertyChange("Value");
      }
    }

    public bool IsIndeterminate
    {
      get => _isIndeterminate;
      set
      {
        _isIndeterminate = value;
        OnPropertyChange("IsIndeterminate");
      }
    }

    /// <summary>
    /// Sums the pending items of the selected phase only: with 40 viewpoint elements in the
    /// viewpoint phase, Max is 40 while Value climbs from 0 to 40. Without a manager it is 0; the
    /// data phase adds the Count() of each data structure constructor.
    /// </summary>
    public double Max {
			get
			{
				int count = 0;
				if (_tableConstructorsManager != null)
        {
          if (IsProcessDatas)
          {
            foreach (var item in _tableConstructorsManager?.DataStructureTableConstructorList)
            {
              count += item.Count();
            }
          }
          if (IsProcessDocuments)
          {
            count += _tableConstructorsManager.DocumentTableConstructor.Count;
          }
          if(IsProcessViewpoints)
          {
            count += _tableConstructorsManager.ViewpointsTableConstructor.Count;
          }
        }

				return count;
			}
			
		}

    private void AddSpan()
    {
      Value++;
    }

    internal void AddRowPropertyDefinition()
    {
      AddSpan();
    }

    public void CheckCancellation()
    {
      if (Canceled)
        throw exception;
    }
    /// <summary>
    /// Cancellation is checked before the reset, so a cancelled run throws without touching Value
    /// or Label.
    /// </summary>
    private void ChangeLabelAndValue(string label)
    {
      CheckCancellation();
      Value = 0;
      Label = label;
    }
    public void AddingStructureItems()
    {
      CheckCancellation();
      Label = Resources.ExchangeFileExport_CombiningStructure;
    }
    public void StartAssembleDataStructures(int countDataSheet)
    {
      CheckCancellation();
      this.IsIndeterminate = false;
      Value = 0;
    }

    /// <summary>
    /// The phase flag is set before the reset, so Max read after the label change already counts
    /// the new phase.
    /// </summary>
    internal void StartAssembelDataStructure()
    {
      IsProcessDatas= true;
      ChangeLabelAndValue(Resources.ExchangeFileExport_CreatingDataStructureRows);
    }

    internal void StartAssembleDocuments()
    {
      IsProcessDocuments= true;
      ChangeLabelAndValue(Resources.ExchangeFileExport_CreatingDocumentRows);
    }

    internal void StartAssembleViewpoints()
    {
      IsProcessViewpoints= true;
      ChangeLabelAndValue(Resources.ExchangeFileExport_CreatingViewpointsRows);
    }
    internal void SaveTables()
    {
      ChangeLabelAndValue(Resources.ExchangeFileExport_SavingTableFile);
      IsIndeterminate = true;
      OnPropertyChange("IsIndeterminate");
    }
    internal void AddRowViewpoints()
    {
      AddSpan();
    }
    internal void AddRowDocuments()
    {
      AddSpan();
    }
    internal void AddRowDataStructure()
    {
      AddSpan();
    }

    /// <summary>
    /// Raises the same event as a cancelled read, so subscribers receive CanceledEvent on normal
    /// completion as well.
    /// </summary>
    public void OperationOver()
    {
      CanceledEvent?.Invoke(this,new EventArgs());
    }

    /// <summary>
    /// Subscribes to the document and viewpoint constructors so a change of their Count re-raises
    /// PropertyChanged for Max; the manager must expose both constructors, and each call adds the
    /// handlers again.
    /// </summary>
    internal void InitTableConstructorManager(TableConstructorsManager tableConstructorsManager)
    {
      _tableConstructorsManager= tableConstructorsManager;
      _tableConstructorsManager.DocumentTableConstructor.PropertyChanged += new PropertyChangedEventHandler(DocumentTableConstructor_PropertyChanged);
      _tableConstructorsManager.ViewpointsTableConstructor.PropertyChanged += new PropertyChangedEventHandler(ViewpointsTableConstructor_PropertyChanged);
    }

    private void ViewpointsTableConstructor_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if(e.PropertyName== "Count")
      {
        this.OnPropertyChange("Max");
      }
    }

    private void DocumentTableConstructor_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if(e.PropertyName== "Count")
      {
        this.OnPropertyChange("Max");
      }
    }
  }

}

using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Interfaces
{
    /// <summary>A control that can consume a key pressed on its form.</summary>
    public interface ICanHandleOnKeyDown
    {
        bool HandleOnKeyDown(KeyEventArgs e);
    }

    /// <summary>The value of a control shown in a popup editor.</summary>
    public interface IEditValue
    {
        object EditValue { get; set; }
    }

    /// <summary>A validation result viewer as ViewValidationResultForm holds it.</summary>
    public interface IValidationResultViewer
    {
        object DataSourceErrors { get; set; }
        object DataSourceWarnings { get; set; }
        void RefreshDataSources();
    }

    public interface IValidationResultViewer<TCollector> : IValidationResultViewer where TCollector : IValidationCollector
    {
        TCollector Collector { get; set; }
    }
}

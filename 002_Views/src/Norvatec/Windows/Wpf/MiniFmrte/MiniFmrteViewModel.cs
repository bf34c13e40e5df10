/*
 * Exposes two decimal scale factors that raise change notification, plus increase and decrease
 * commands that step both factors together by 0.1, with limits checked on ScaleX alone.
 */
using System.Windows.Input;
using Norvatec.Windows.Wpf.Commands;
using Fmrte.Mvvm.ViewModels;
 
namespace Norvatec.Windows.Wpf.MiniFmrte;
 
public class MiniFmrteViewModel : ViewModel
{
  private decimal scaleX;
  private decimal scaleY;

  public decimal ScaleX
  {
    get => scaleX;
    set => RaiseAndSetIfChanged(ref scaleX, value);
  }
  public decimal ScaleY
  {
    get => scaleY;
    set => RaiseAndSetIfChanged(ref scaleY, value);
  }

  public System.Windows.WindowState WindowState { get; set; }

  public ICommand IncreaseCommand { get;set; }

  public ICommand DecreaseCommand { get; set; }

  public MiniFmrteViewModel()
  {
    IncreaseCommand = new DelegateCommand(IncreaseScale);
    DecreaseCommand = new DelegateCommand(DecreaseScale);
  }

  private void IncreaseScale()
  {
    // Starting from the decimal default of 0, fifty increases reach exactly 5.0, after which
    // further increases are ignored.
    if (ScaleX >= 5)
    {
      return;
    }

    ScaleX += (decimal)0.1;
    ScaleY += (decimal)0.1;
  }

  private void DecreaseScale()
  {
    // Stops at 0.1, so from 0.1 or 0 the decrease is ignored.
    if (ScaleX <= (decimal)0.1)
    {
      return;
    }

    ScaleX -= (decimal)0.1;
    ScaleY -= (decimal)0.1;
  }
}

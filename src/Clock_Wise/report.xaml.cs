/*
 * Shows one month of recorded times in a grid and lets the user edit it. The month is picked with
 * a month button and a year button or combo, or stepped with up and down. Each load rebuilds the
 * grid columns and summary labels from a new month object held in m. Cell clicks, delete keys and
 * the missing-day list edit m, which is then written and reloaded. SetColor colours cells by
 * counting the calls it gets for each day's row.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Collections.Generic;

namespace Clock_Wise
{
 public partial class report : Window
 {
  /// <summary>
  /// Display index of the first period column; 4 is Expected, and 0 to 3 are read-only.
  /// </summary>
  public const int period1=5;

  Properties.Settings set=Properties.Settings.Default;
  public month           current;
  private month          m;
  /// <summary>
  /// 0 means not chosen yet; a month loads only once both selMonth and selYear are non-zero.
  /// </summary>
  private int            selMonth=0;
  private int            selYear=0;
  /// <summary>
  /// Controls clicked last for month and year, kept so their bold and shadow can be cleared later.
  /// </summary>
  private Control        ctrlMonthSave;
  private Control        ctrlYearSave;


  public report(month mCur)
  {
   InitializeComponent();

   Title="Report"+"".PadLeft(60)+"('Expected' and 'Period' columns are editable)";

   current=m=mCur;
   cYearCurr.Content=DateTime.Now.Year;
   cYearLast.Content=DateTime.Now.Year-1;
   // The year buttons cover this year and last year, so the combo lists two years back down to
   // 1998.
   for(int i=DateTime.Now.Year-2;i>=1998;i--) cYearOld.Items.Add(i.ToString());
   update(DateTime.Now.Year, DateTime.Now.Month);
  }

  
  void updateCurrent()
  {
   // Saves the edits before update replaces m with a newly built month for the same month and
   // year.
   m.write();
   int Y=0, M=0;
   getYearMonth(cMonth.Content.ToString(), out Y, out M);
   update(Y, M);
  }
  

  void update(int year, int month)
  {
   try
   {
    // Resets SetColor's per-day call count, so the first row of the new grid starts a fresh count.
    SetColor.lastDay=0;
    m=new month(year, month, set.cGoHomeTimeHours, set.cGoHomeTimeMinutes);
    // current follows the loaded month only when it is the calendar's current month.
    if(year==DateTime.Now.Year && month==DateTime.Now.Month) current=m;

    cMonth.Content=month+"/"+year;
    dg.Columns.Clear();
    dgAddColumn(dg, "", "DOW");
    dgAddColumn(dg, "Day", "Date");
    dgAddColumn(dg, "Total", "TimeTot");
    dgAddColumn(dg, "Relative", "TimeRel");
    dgAddColumn(dg, "Expected", "TimeExp");
    // Adds one more period column than dataDayPeriods. For example, 2 gives Period 1 to Period 3,
    // bound to Periods.Values[0] to [2].
    for(int i=0;i<m.dataDayPeriods+1;i++) dgAddColumn(dg, $"Period {i+1}", $"Periods.Values[{i}]");
    dg.ItemsSource=m.data.Values;

    cMonthTotalAbs.Content="Total "+m.dataTotalMonthAbs;
    cMonthTotalRel.Content="Relative "+m.dataTotalMonthRel;

    cTotalDays.Content=$"{m.dataDays} days";
    string avg=m.dataDayAverage;
                if(avg!="") cDayAvg.Content=m.dataDayAverage+" daily average";
    else        cDayAvg.Content="";
    cExcludeToday.Visibility=m.isThisMonth() && avg!="" ? Visibility.Visible : Visibility.Collapsed;
        
    cDayAdd.ItemsSource=m.dataDaysMissing;
   }
   catch
   {
    controlUnselect(ctrlYearSave);
    controlUnselect(ctrlMonthSave);
    MessageBox.Show("No data for "+month+"/"+year, "Month file error", MessageBoxButton.OK, MessageBoxImage.Error);
   }
  }


  void dgAddColumn(DataGrid dg, string name, string bind)
  {
   DataGridTextColumn dgc=new DataGridTextColumn();
   dgc.Header=name;
   dgc.Binding=new Binding(bind);
   dg.Columns.Add(dgc);
  }


  void controlShadowFade(Control ctrl)
  {
   DoubleAnimation dbl=new DoubleAnimation(5.0, 0.0, TimeSpan.FromSeconds(1));
   ctrl.Effect=new DropShadowEffect();
   ctrl.Effect.BeginAnimation(DropShadowEffect.ShadowDepthProperty, dbl);
  }


  void controlUnselect(Control ctrl)
  {
   if(ctrl==null) return;
   ctrl.FontWeight=FontWeights.Regular;
   ctrl.Effect=null;
  }


  void processClick(Control ctrl)
  {
   ctrl.FontWeight=FontWeights.Bold;
   ctrl.Effect=new DropShadowEffect();

   // Both parts are chosen: fade the shadows, load the month, and clear the choice. Otherwise only
   // marks from the other kind of control are removed.
   if(selMonth>0 && selYear>0)
   {
    controlShadowFade(ctrl);
    switch(ctrl.Tag.ToString())
    {
    case "mm":  controlShadowFade(ctrlYearSave);  break;
    case "yy":  controlShadowFade(ctrlMonthSave); break;
    }

    update(selYear, selMonth);
    selMonth=selYear=0;
   }

   else
   {
    if(ctrlMonthSave!=ctrl) controlUnselect(ctrlMonthSave);
    if(ctrlYearSave !=ctrl) controlUnselect(ctrlYearSave );
   }
         
   // Remembers this control by its Tag, so a later click of the same kind can unselect it.
   switch(ctrl.Tag.ToString())
   {
   case "mm": ctrlMonthSave=ctrl;  break;
   case "yy": ctrlYearSave =ctrl;  break;
   }
  }


  private void clickSelect(object sender, RoutedEventArgs e)
  {
   Button ctrl=(Button)sender;

   switch(ctrl.Tag.ToString())
   {
   case "mm":  selMonth=Convert.ToInt32(ctrl.Content);  break;
   case "yy":  selYear =Convert.ToInt32(ctrl.Content);  break;
   }

   processClick(ctrl);
  }


  private void clickSelect(object sender, SelectionChangedEventArgs e)
  {
   // Clearing the selection in cYearOld_DropDownOpened also raises this event, with index -1.
   if(cYearOld.SelectedIndex>-1)
   {
    selYear=Convert.ToInt32(cYearOld.SelectedItem.ToString());
    processClick((ComboBox)sender);
   }
  }

  
   private void cYearOld_DropDownOpened(object sender, EventArgs e)
   {
    controlUnselect(cYearOld);
    // Clearing the selection lets the same year be picked again and still raise SelectionChanged.
    cYearOld.SelectedIndex=-1;
   }


  private void dg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
  {
   if(dg.CurrentColumn==null) return;

   int col=dg.CurrentColumn.DisplayIndex;
   int row=dg.SelectedIndex;
   if(col<4) return;

   timeControl.timeEntry te=new timeControl.timeEntry();
   // A period column maps to period col-5. For example, display column 6 edits period 1, the
   // second one.
   if(col>=period1)
   {
    te.labelTime1="From:";
    te.labelTime2="To:";
    te.time=m.periodGet(row, col-period1);
   }
   else
   {
    te.labelTime1="Expected:";
    te.time=m.expectedGet(row);
   }

   if(te.ShowDialog()==true)
   {
    if(col>=period1) m.periodSet (row, col-period1, te.time);
    else       m.expectedSet(row,       te.time);
    updateCurrent();
   }
  }


  private void dg_KeyDown(object sender, KeyEventArgs e)
  {
   if(e.Key!=Key.Delete && e.Key!=Key.Back) return;
   if(dg.CurrentColumn==null) return;

   int col   =dg.CurrentColumn.DisplayIndex;
   int row   =dg.SelectedIndex;
   int Period=col-period1;
   if(Period<0) return;
   // Only cells holding an existing period can be deleted. With 2 periods, the extra third column
   // (Period 2) is ignored.
   if( m.periodCount(row)<=Period) return;

   if(MessageBox.Show("Delete period ?", "", MessageBoxButton.OKCancel, MessageBoxImage.Warning)!=MessageBoxResult.OK) return;

   try
   {
    m.delete(row, Period);
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
   }

   // Runs even after a failed delete, so the grid is written and reloaded anyway.
   updateCurrent();
  }


  void getYearMonth(string s, out int year, out int month) // "4/2015"
  {
   // With no ':' IndexOf gives -1, so the whole string is kept. "4/2015" gives month 4 and year
   // 2015.
   s    =s.Substring(s.IndexOf(':')+1);
   month=Convert.ToInt32(s.Remove(s.IndexOf('/')));
   year =Convert.ToInt32(s.Substring(s.IndexOf('/')+1));
   }


  private void cDayAdd_SelectionChanged(object sender, SelectionChangedEventArgs e)
  {
   if(cDayAdd.SelectedIndex==-1) return;

   timeControl.timeEntry te=new timeControl.timeEntry();
   te.labelTime1="From:";
   te.labelTime2="To:";
   te.time =null;
   if(te.ShowDialog()==true)
   {
    m.dayAdd(Convert.ToInt32(cDayAdd.SelectedItem), te.time);
    updateCurrent();
   }
   // Resetting to -1 raises this handler again, which the check at the top ignores.
   cDayAdd.SelectedIndex=-1;
  }

  
  private void cUp_Down_Click(object sender, RoutedEventArgs e)
  {
   int year, month;
   getYearMonth(cMonth.Content.ToString(), out year, out month);
   
   // A non-null Tag means up. For example, 12/2015 goes to 1/2016, and 1/2015 down goes to
   // 12/2014.
   if(((Button)sender).Tag!=null)
   {
    month++;
    if(month>12) { year++; month=1; }
   }
   else
   {
    month--;
    if(month<1) { year--; month=12; }
   }

   update(year, month);
   controlUnselect(ctrlYearSave);
   controlUnselect(ctrlMonthSave);
   selMonth=selYear=0;
  }


  #region Window events
  private void Window_KeyDown(object sender, KeyEventArgs e)
  {
   if(e.Key==Key.Escape) Close();
   // Calls the click handler directly. Its Tag check decides the direction, and the null event
   // args are not read.
   if(e.Key==Key.Up)   cUp_Down_Click(cMonthUp,   null);
   if(e.Key==Key.Down) cUp_Down_Click(cMonthDown, null);
  }
  #endregion

 }

 
       /// <summary>
       /// Counts calls per day in col, resetting when Date changes. The count relies on each row's
       /// cells being converted in order. The fourth call is crimson when TimeOver. The fifth call
       /// is blue-violet when TimeExp differs from TimeExpDefault. UnsetValue leaves the property
       /// at its normal value.
       /// </summary>
       public class SetColor : IValueConverter
       {
       public static int lastDay, col;
       public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
        int day=((month.Day)value).Date;
        if(lastDay!=day)
        {
         col=0;
         lastDay=day;
        }
        col++;

        if(((month.Day)value).TimeOver && col==4) return Brushes.Crimson;
        if(((month.Day)value).TimeExp!=((month.Day)value).TimeExpDefault && col==5) return Brushes.BlueViolet;

        return DependencyProperty.UnsetValue;
       }

       public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)       { throw new NotSupportedException(); }
      }
}

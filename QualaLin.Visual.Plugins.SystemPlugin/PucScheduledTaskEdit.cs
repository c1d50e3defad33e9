/*
 * Edits one job schedule record. Task, name, comments, enabled flag and notification fields are
 * data-bound to the entity table. Periodicity, days, start date, times and interval are unbound
 * and are copied by hand between the controls and the JobSchedule entity in TransferUnboundValues.
 * Initialize runs on Showing: it loads the task list, binds, fills the controls from the entity,
 * then sets which controls are enabled for the edit mode and periodicity. After that, each
 * schedule control change writes the controls back to the entity and redraws the summary label
 * from the entity's ToString.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using QualaLin.NonVisual.Support;
using QualaLin.BusinessObjects.General;
using QualaLin.Visual.Controls;

using DevExpress.XtraEditors.Controls;



namespace QualaLin.Visual.Plugins.SystemPlugin
{
  public partial class PucScheduledTaskEdit : QualaLin.Visual.Controls.PucBaseEntityEdit
  {
    /// <summary>
    /// True from the start of Initialize until just before its last step. While set,
    /// TransferUnboundValues(true) writes nothing and periodicity clicks are ignored, so change
    /// events raised while the controls are filled from the entity cannot write half-filled values
    /// back.
    /// </summary>
    bool _isLoading;
    private QualaLin.NonVisual.Support.ITaskManagerRemotable _remoteTaskManager;
    /// <summary>
    /// Also serves as the task lookup's data source; its count sets the drop-down height.
    /// </summary>
    private System.Collections.Generic.List<QualaLin.NonVisual.Support.TaskMetaData> _tasks;

    public PucScheduledTaskEdit()
    {
      // Only builds the layout; data is loaded when the Showing event calls Initialize.
      InitializeComponent();
    }

    #region Property Initialization

    protected override void Initialize()
    {
      base.Initialize();

      _isLoading = true;

      // 86399 is 24 × 3600 − 1, one second short of a day.
      spinSecondsInterval.Properties.MinValue = 60;  // Min interval of 1 minute
      spinSecondsInterval.Properties.MaxValue = 86399;  // Max interval of just under 1 day
      
      // Must run before BindControls, which calls the task manager this sets.
      GetParameters();
      BindControls();

      // Setting the controls raises their change handlers, and those reach
      // TransferUnboundValues(true), which returns at once while _isLoading is set.
      TransferUnboundValues(false);

      // Setting the job guid enables the schedule, otherwise the user will have to set the guid etc.
      if (_editMode == EditMode.Edit  && lkpTask.EditValue != null)
      {
        // An existing schedule that already has a task keeps that task; only its schedule can
        // change.
        lkpTask.Enabled = false;
      }
      else  // For inserting an new representation, the job guid must be set, so this cant be enabled yet
      {
        lkpTask.Enabled = true;  
        // New schedules, or ones with no task, stay locked until lkpTask_EditValueChanged sees a
        // task value.
        IsEditEnabled = false;  // Gets enabled when the task is changed
      }

      // False keeps the days just loaded from the entity instead of resetting them to the start
      // date's day.
      UpdateEditModeBasedOnJobPeriodicity(false);

      _isLoading = false;

      // The first real write of the controls into the entity happens here, now that the flag is
      // clear.
      UpdateScheduleDescription();
    }
    

    void GetParameters()
    {
      // The tag must be an object array whose first element is the ITaskManagerRemotable; any
      // other shape makes these casts throw.
      object[] objects = (object[])_objectTag;
      _remoteTaskManager = (ITaskManagerRemotable)objects[0];
    }


    JobSchedule JobScheduleEntity
    {
      get { return (JobSchedule)_entity; }
    }


    void BindControls()
    {
      // List of de/refernced tasks
      //-----------------------------
      lkpTask.Properties.DataSource = _tasks = _remoteTaskManager.GetAllSchedulableTasks();
      // Shows at most 25 rows: 40 tasks give 25, 3 tasks give 3.
      lkpTask.Properties.DropDownRows = _tasks.Count > 25 ? 25 : _tasks.Count;

      // Both notification lookups share one table built from the EmailJobCompletionNotification
      // enum; the designer maps its Name and Id columns.
      lkpNotificationToAdministratorType.Properties.DataSource = lkpNotificationToCustomEmailAddressType.Properties.DataSource
        = EnumSupport.EnumToDataTable(typeof(EmailJobCompletionNotification));

      this.txtName.DataBindings.Add("EditValue", _entityDataTable, "JobName");
      this.memoComment.DataBindings.Add("EditValue", _entityDataTable, "Comments");
      this.chkEnabled.DataBindings.Add("EditValue", _entityDataTable, "IsEnabled");

      this.lkpTask.DataBindings.Add("EditValue", _entityDataTable, "JobGuid");

      this.lkpNotificationToAdministratorType.DataBindings.Add("EditValue", _entityDataTable, "NotificationToAdministratorTypeId");
      this.lkpNotificationToCustomEmailAddressType.DataBindings.Add("EditValue", _entityDataTable, "NotificationToCustomEmailAddressTypeId");
      this.txtCustomEmailAddress.DataBindings.Add("EditValue", _entityDataTable, "ErrorNotificationCustomEmailAddress");

      // Display only: the box is read-only and not bound, so this address is never saved to the
      // entity.
      this.txtAdministratorEmailAddress.Text = AppController.AppSettings["Email.Software.Address"];

    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Switching radios fires for both the one unchecked and the one checked; only the checked one
    /// goes on, so the update runs once, with a reset of the days.
    /// </summary>
    void rbPeriodicityType_Checked(object sender, EventArgs e)
    {
      if (_isLoading)
        return;

      if (sender is QualaLinCheckEdit && ((QualaLinCheckEdit)sender).Checked)
        UpdateEditModeBasedOnJobPeriodicity(true);
    }

    private void PucScheduledTaskEdit_Showing(object aSender)
    {
      // Runs Initialize each time the control is about to be shown.
      Initialize();
    }


    private void PucScheduledTaskEdit_Shown(object aSender)
    {
      // The cast assumes the lookup holds an enum value by now, after binding has filled it.
      txtCustomEmailAddress.Enabled = (EmailJobCompletionNotification)lkpNotificationToCustomEmailAddressType.EditValue
        != EmailJobCompletionNotification.Never;
      
      // Empty display text on an existing record means the bound JobGuid matched no task in the
      // list; clearing it raises lkpTask_EditValueChanged.
      if (_editMode == EditMode.Edit && lkpTask.Text == string.Empty)
      {
        lkpTask.EditValue = null;
        AppController.MessageBox.ShowError("The task associated with this schedule cannot be found.  Select another task.");
      }
    }


    private void spinSeconds_EditValueChanged(object sender, EventArgs e)
    {
      UpdateScheduleDescription();
    }


    /// <summary>
    /// Overwrites any typed description with the chosen task's name. Unless the value is
    /// DBNull.Value, the rest of the form is enabled.
    /// </summary>
    private void lkpTask_EditValueChanged(object sender, EventArgs e)
    {
      // Description
      txtName.Text = lkpTask.Text;

      if (lkpTask.EditValue != System.DBNull.Value)
        IsEditEnabled = true;
    }

    private void dteStartDate_EditValueChanged(object sender, EventArgs e)
    {
      // Reads the periodicity stored on the entity, which holds the last written value. For
      // one-time jobs, the day checks follow the start date's weekday.
      if (JobScheduleEntity.Periodicity == JobPeriodicity.OneTime)
        this.ScheduledDaysOfWeek = JobSchedule.GetDayOfWeekFromDate(dtStartDate.DateTime);
      
      UpdateScheduleDescription();
    }

    private void timeStart_EditValueChanged(object sender, EventArgs e)
    {
      UpdateScheduleDescription();
    }


    private void timeEnd_EditValueChanged(object sender, EventArgs e)
    {
      UpdateScheduleDescription();
    }


    private void chkDayMonday_CheckedChanged(object sender, EventArgs e)
    {
      UpdateScheduleDescription();
    }


    private void spinSecondsInterval_EditValueChanged(object sender, EventArgs e)
    {
      UpdateScheduleDescription();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Writes the unbound schedule fields before the OK DialogResult closes the dialog, since
      // they have no data binding.
      this.TransferUnboundValues(true);
    }

    private void lkpNotificationToCustomEmailAddressType_EditValueChanged(object sender, EventArgs e)
    {
      // Choosing Never disables the custom address box; any other choice enables it.
      txtCustomEmailAddress.Enabled = (EmailJobCompletionNotification)lkpNotificationToCustomEmailAddressType.EditValue
        != EmailJobCompletionNotification.Never;
    }


    #endregion

    #region Update Support / Ui Logic
    /// <summary>
    /// Based on the type of control selected, update the edit mode on the task form.
    /// </summary>
    void UpdateEditModeBasedOnJobPeriodicity(bool aIsResetDaysOfWeek)
    {
      // Saved before the mode changes below and restored at the end, so the day selection survives
      // unless a case replaces it.
      ScheduledDaysOfWeek scheduledDaysOfWeekBeforeChange = this.ScheduledDaysOfWeek;

      // Only DailyInterval shows a time range, and it changes this back to "between".
      lblBetween.Text = "at";

      // Starts from everything hidden or disabled; each case then turns on only what it needs.
      grpDaysOfWeek.Enabled = 
      spinSecondsInterval.Visible = 
      timeEnd.Visible = lblAnd.Visible = 
      lblEvery.Visible = lblSeconds.Visible = false; 


      // Monthly has no case here, so it reaches default and throws.
      switch (this.JobPeriodicity)
      {
        case JobPeriodicity.Daily:
          // Scheduled Days
          //----------------
          grpDaysOfWeek.Enabled = true;
          // Daily allows any set of days, so plain checkboxes are used.
          IsDaysSelectionStyleRadioButtons = false;

          // Reset the type, but only if the user selects.
          if (aIsResetDaysOfWeek)
            scheduledDaysOfWeekBeforeChange = JobSchedule.GetDayOfWeekFromDate(dtStartDate.DateTime);

          break;

        case JobPeriodicity.DailyInterval:

          // Time Range
          //----------------
          lblBetween.Text = "between";

          // Shows the finish time and interval, turning the row into "between X and Y every N
          // seconds".
          grpDaysOfWeek.Enabled =
          spinSecondsInterval.Visible =
          timeEnd.Visible = lblAnd.Visible =
          lblEvery.Visible = lblSeconds.Visible = true ; 

          // Scheduled Days
          //----------------
          IsDaysSelectionStyleRadioButtons = false;
        
          break;


        case JobPeriodicity.OneTime:
          // The days group stays disabled; for one-time jobs the day comes from the start date.
          IsDaysSelectionStyleRadioButtons = false;

          // Reset the type, but only if the user selects.
          if (aIsResetDaysOfWeek)
            scheduledDaysOfWeekBeforeChange = JobSchedule.GetDayOfWeekFromDate(dtStartDate.DateTime);

          break;
    
        case JobPeriodicity.Weekly:
          // Scheduled Days
          //----------------
          grpDaysOfWeek.Enabled = true;
          // Weekly allows exactly one day, so the day boxes act as radios.
          IsDaysSelectionStyleRadioButtons = true;

          // Reset the type, but only if the user selects.
          if (aIsResetDaysOfWeek)
            scheduledDaysOfWeekBeforeChange = JobSchedule.GetDayOfWeekFromDate(dtStartDate.DateTime);
          
          break;

        default:
          throw new ApplicationException(String.Format("Unhandled periodicity type {0}.", this.JobPeriodicity));
      }

      // Setting the checks raises chkDayMonday_CheckedChanged, which refreshes the summary; the
      // call below refreshes it once more.
      this.ScheduledDaysOfWeek = scheduledDaysOfWeekBeforeChange;

      UpdateScheduleDescription();
    }

    bool IsEditEnabled
    {
      set
      {
        // Write-only; the task lookup and days group are handled separately by the callers.
        grpPeriodicity.Enabled =
        grpTimeRange.Enabled =
        chkEnabled.Enabled =
        memoComment.Enabled =
        txtName.Enabled = value;
      }
    }

    /// <summary>
    /// True puts all seven day boxes in radio group 100, so checking one unchecks the rest. False
    /// uses index −1 and standard style, so each box is independent.
    /// </summary>
    bool IsDaysSelectionStyleRadioButtons
    {
      set
      {
        // Required to be set to make the two types behave differently.
        CheckStyles checkStyle = value ? CheckStyles.Radio : CheckStyles.Standard;

        // For radio mode, each checkbox must be part of the same group.
        int radioGroupIndex = value ? 100 : -1;

        // Only change the style if it has changed.
        if (checkStyle != chkDayMonday.Properties.CheckStyle)
        {
          chkDayMonday.Properties.CheckStyle =
          chkDayTuesday.Properties.CheckStyle =
          chkDayWednesday.Properties.CheckStyle =
          chkDayThursday.Properties.CheckStyle =
          chkDayFriday.Properties.CheckStyle =
          chkDaySaturday.Properties.CheckStyle =
          chkDaySunday.Properties.CheckStyle = checkStyle;
        }

        // Only change the group if it has changed.
        if (chkDayMonday.Properties.RadioGroupIndex != radioGroupIndex)
        {
          chkDayMonday.Properties.RadioGroupIndex =
          chkDayTuesday.Properties.RadioGroupIndex =
          chkDayWednesday.Properties.RadioGroupIndex =
          chkDayThursday.Properties.RadioGroupIndex =
          chkDayFriday.Properties.RadioGroupIndex =
          chkDaySaturday.Properties.RadioGroupIndex =
          chkDaySunday.Properties.RadioGroupIndex = radioGroupIndex;
        }
      }
    }

    /// <summary>
    /// Get/set how the job should be scheduled.
    /// </summary>
    JobPeriodicity JobPeriodicity
    {
      get
      {
        // Checked in this fixed order, and the first checked radio wins. With none checked it
        // throws.
        if (chkTypeInterval.Checked)
          return JobPeriodicity.DailyInterval;
        else if (chkTypeDaily.Checked)
          return JobPeriodicity.Daily;
        else if (chkTypeMonthly.Checked)
          return JobPeriodicity.Monthly;
        else if (chkTypeOneTime.Checked)
          return JobPeriodicity.OneTime;
        else if (chkTypeWeekly.Checked)
          return JobPeriodicity.Weekly;
        else
          throw new ApplicationException("Unhandled periodicity control.");
      }

      set
      {
        // The five type radios share group 50, so checking one clears the others. Monthly is not
        // handled and throws.
        switch (value)
        {
          case JobPeriodicity.DailyInterval:
            chkTypeInterval.Checked = true;
            break;

          case JobPeriodicity.Daily:
            chkTypeDaily.Checked = true;
            break;

          case JobPeriodicity.OneTime:
            chkTypeOneTime.Checked= true;
            break;

          case JobPeriodicity.Weekly:
            chkTypeWeekly.Checked = true;
            break;

          default:
            throw new ApplicationException(String.Format("Unhandled periodicity type {0}.", value));
        }
      }
    }


    /// <summary>
    /// Get/set the days this task is scheduled (all checked).
    /// </summary>
    ScheduledDaysOfWeek ScheduledDaysOfWeek
    {
      get 
      {
        // ORs one flag per checked box; Monday and Friday checked give Monday | Friday.
        return 
          (chkDayMonday.Checked ? ScheduledDaysOfWeek.Monday : 0) |
          (chkDayTuesday.Checked ? ScheduledDaysOfWeek.Tuesday : 0) |
          (chkDayWednesday.Checked ? ScheduledDaysOfWeek.Wednesday : 0) |
          (chkDayThursday.Checked ? ScheduledDaysOfWeek.Thursday : 0) |
          (chkDayFriday.Checked ? ScheduledDaysOfWeek.Friday : 0) |
          (chkDaySaturday.Checked ? ScheduledDaysOfWeek.Saturday : 0) |
          (chkDaySunday.Checked ? ScheduledDaysOfWeek.Sunday : 0);
      }
      set
      {
        // Each box follows its own flag, so a value of 0 unchecks all seven.
        chkDayMonday.Checked = (value & ScheduledDaysOfWeek.Monday) == ScheduledDaysOfWeek.Monday ? true : false;
        chkDayTuesday.Checked = (value & ScheduledDaysOfWeek.Tuesday) == ScheduledDaysOfWeek.Tuesday ? true : false;
        chkDayWednesday.Checked = (value & ScheduledDaysOfWeek.Wednesday) == ScheduledDaysOfWeek.Wednesday ? true : false;
        chkDayThursday.Checked = (value & ScheduledDaysOfWeek.Thursday) == ScheduledDaysOfWeek.Thursday ? true : false;
        chkDayFriday.Checked = (value & ScheduledDaysOfWeek.Friday) == ScheduledDaysOfWeek.Friday ? true : false;
        chkDaySaturday.Checked = (value & ScheduledDaysOfWeek.Saturday) == ScheduledDaysOfWeek.Saturday ? true : false;
        chkDaySunday.Checked = (value & ScheduledDaysOfWeek.Sunday) == ScheduledDaysOfWeek.Sunday ? true : false;
      }
    }


    void UpdateScheduleDescription()
    {
      // Writing first makes ToString reflect the current controls. During loading the write is
      // skipped, and the label shows the stored entity instead.
      this.TransferUnboundValues(true);
      lblSummaryDescription.Text = JobScheduleEntity.ToString();
    }


    void TransferUnboundValues(bool aIsWriteToBindingSource)
    {
      if (aIsWriteToBindingSource) // Edit bindings
      {
        // Controls are still being filled from the entity, so writing now would store partial
        // values.
        if (_isLoading) // Fails during inital load
          return;

        // Covers both daily and one time -- method works properlyfor all perodicity types.
        JobScheduleEntity.Periodicity = JobPeriodicity;
        JobScheduleEntity.DailyEventEnabledDaysOfWeek = ScheduledDaysOfWeek;

        JobScheduleEntity.StartDate = dtStartDate.DateTime;
        
        // One-time jobs keep their start time in a separate field. Finish time and interval are
        // written below for every periodicity, even when hidden.
        if (JobPeriodicity == JobPeriodicity.OneTime)
          JobScheduleEntity.OneTimeEventStartTime = EventStartTime;
        else
          JobScheduleEntity.TimeRangeEventStartTime = EventStartTime;

        JobScheduleEntity.TimeRangeEventIntervalSeconds = EventIntervalSeconds;
        JobScheduleEntity.TimeRangeEventFinishTime = EventFinishTime;
      }
      else // Edit controls
      {
        JobPeriodicity = JobScheduleEntity.Periodicity;
        ScheduledDaysOfWeek = JobScheduleEntity.DailyEventEnabledDaysOfWeek;

        dtStartDate.DateTime = JobScheduleEntity.StartDate;

        // Chooses the start-time field the same way as the write branch, so values round-trip.
        EventStartTime = JobPeriodicity == JobPeriodicity.OneTime ? JobScheduleEntity.OneTimeEventStartTime : JobScheduleEntity.TimeRangeEventStartTime;
        EventIntervalSeconds = JobScheduleEntity.TimeRangeEventIntervalSeconds;
        EventFinishTime = JobScheduleEntity.TimeRangeEventFinishTime;
      }
    }


    TimeSpan EventStartTime
    {
      // Keeps only the time of day; the editor's date part is dropped.
      get { return timeStart.Time.TimeOfDay; }
      // The span's ticks become a DateTime on the calendar's first day, so 9:30 shows as 09:30. A
      // span of a day or more would spill into the date part.
      set { timeStart.Time = new DateTime(value.Ticks); }
    }

    TimeSpan EventFinishTime
    {
      get { return timeEnd.Time.TimeOfDay; }
      set { timeEnd.Time = new DateTime(value.Ticks); }
    }

    int EventIntervalSeconds
    {
      // Parses the editor value's text, so it needs a whole number; the designer sets IsFloatValue
      // false and a "0" format.
      get { return int.Parse(spinSecondsInterval.EditValue.ToString()); }
      set { spinSecondsInterval.EditValue = value; }
    }


    #endregion

  }
}

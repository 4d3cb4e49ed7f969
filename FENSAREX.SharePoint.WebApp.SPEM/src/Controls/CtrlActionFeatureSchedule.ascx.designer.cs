namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlActionFeatureSchedule
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDestinationLibraryTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDestinationLibrary;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDestination;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDestinationTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleDestination;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleType;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListHourStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListMinuteStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListMarkerStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRecurring;
        protected global::DevExpress.Web.ASPxPanel.ASPxPanel DxPanelRecurring;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent1;
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioDaily;
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioWeekly;
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioMonthly;
        protected global::DevExpress.Web.ASPxPanel.ASPxPanel DxPanelDaily;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent2;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDaily1;
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextDailyDayInterval;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDaily2;
        protected global::DevExpress.Web.ASPxPanel.ASPxPanel DxPanelWeekly;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent3;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelWeekly1;
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextWeeklyWeekInterval;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelWeekly2;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklySun;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklyMon;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklyTue;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklyWed;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklyThu;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklyFri;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckWeeklySat;
        protected global::DevExpress.Web.ASPxPanel.ASPxPanel DxPanelMonthly;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent4;
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioMonthlyTypeOne;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly1;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListMonthlyDayInterval;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly2;
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextMonthlyMonthInterval1;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly3;
        protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioMonthlyTypeTwo;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly4;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListMonthlyDaySpecific;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListMonthlyDayType;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly5;
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextMonthlyMonthInterval2;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMonthly6;
        protected global::DevExpress.Web.ASPxPanel.ASPxPanel DxPanelEnd;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent5;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelEnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateEnd;
    }
}

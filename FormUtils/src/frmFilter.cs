using System;
using System.Windows.Forms;
using SmsService.ContractsWCF;
using SmsService.Entities;
using SmsService.Utils;

namespace SmsService.FormUtils
{
    public partial class frmFilter : Form
    {
        public enum FilterType
        {
            OutBox,
            Inbox
        }

        SmsFilter _filter;
        FilterType _type;

        /// <summary>
        /// The filter's User is kept as given; the status criterion exists only for the outbox.
        /// </summary>
        public frmFilter(IServiceSMS sms, SmsFilter filter, FilterType type)
        {
            InitializeComponent();
            _filter = filter;
            _type = type;
            foreach (var status in Enum.GetValues(typeof(Const.SendStatus)))
            {
                cbStatus.Items.Add(status);
            }
            cbStatus.SelectedIndex = 0;
            chStatus.Visible = cbStatus.Visible = type == FilterType.OutBox;
        }

        /// <summary>
        /// The number is the destination in the outbox and the source in the inbox. The period
        /// runs from the start of the first day to the end of the last day.
        /// </summary>
        public SmsFilter GetFilter()
        {
            _filter.EnableDate = chDate.Checked;
            _filter.PeriodStartDate = dtStart.Value.Date;
            _filter.PeriodEndDate = dtEnd.Value.Date.AddDays(1).AddSeconds(-1);
            _filter.EnableNumber = chNumber.Checked;
            if (_type == FilterType.OutBox)
            {
                _filter.Destiny = txtNumber.Text;
            }
            else
            {
                _filter.Source = txtNumber.Text;
            }
            _filter.EnableContent = chContent.Checked;
            _filter.Content = txtContent.Text;
            _filter.EnableStatus = _type == FilterType.OutBox && chStatus.Checked;
            _filter.SendStatus = (Const.SendStatus)cbStatus.SelectedItem;
            return _filter;
        }
    }
}

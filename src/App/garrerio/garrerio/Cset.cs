/*
 * Holds the receive settings: whether to receive on a timer and the interval in minutes. A
 * PropertyGrid edits them under the shown display names, descriptions and category.
 * PropertySortableTypeConverter keeps them in declaration order rather than alphabetical order.
 */
using System.ComponentModel;

namespace garrerio
{
    [TypeConverter(typeof(PropertySortableTypeConverter))]
    public class Cset
    {
        #region 基本 変数初期化
        /// <summary>
        /// Restores the same values as the field initializers, so calling it gives a freshly
        /// constructed state.
        /// </summary>
        public void InitProp()
        {
            m_bTimerReceiving = false;
            m_timerReceivingInterval = 10;
        }
        #endregion 基本 変数初期化

        #region 受信
        //********* 受信 *******************************************
        private bool m_bTimerReceiving = false;
        [PropertyDisplayName("定期的に受信する")]
        [Description("一定の間隔で自動的に受信するかどうかを指定します。アカウント設定の「定期的受信時の対象アカウント」が True のアカウントが対象です。")]
        [CategoryAttribute("共通設定：受信")]
        public bool TimerReceiving
        {
            get
            {
                return m_bTimerReceiving;
            }
            set
            {
                m_bTimerReceiving = value;
            }
        }


        /// <summary>
        /// The setter stores any int unchanged, including zero or a negative number, so code that
        /// uses the interval must handle such values itself.
        /// </summary>
        private int m_timerReceivingInterval = 10;
        [PropertyDisplayName("定期的受信の間隔(分)")]
        [Description("定期的に受信する間隔を分単位で指定します。")]
        [CategoryAttribute("共通設定：受信")]
        public int TimerReceivingInterval
        {
            get
            {
                return m_timerReceivingInterval;
            }
            set
            {
                m_timerReceivingInterval = value;
            }
        }
        #endregion 受信
    }
}

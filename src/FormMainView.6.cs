namespace AtomConfigurator
{
    public partial class FormMainView : System.Windows.Forms.Form
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every value is numbered explicitly, so a new action needs an unused number rather than
        /// taking a position, or existing numbers would shift.
        /// </summary>
        public enum eAction
        {
            READ_INPUT = 0,
            READ_HOLDS = 1,
            WRITE_CONNECTION = 2,
            WRITE_SERIAL = 3,
            WRITE_PARAMS = 4,
            CALIB_OPEN = 5,
            CALIB_WAIT = 6,
            CALIB_START_4mA = 7,
            CALIB_START_20mA = 8,
            CALIB_STOP_4mA = 9,
            CALIB_STOP_20mA = 10,
            CALIB_CONC_START_FF = 11,
            CALIB_CONC_START = 12,
            CALIB_ZERO_START = 13,
            CALIB_CONC_STOP_FF = 14,
            CALIB_CONC_CONTINUE = 15,
            CALIB_CONC_STOP = 16,
            CALIB_ZERO_CONTINUE = 17,
            CALIB_ZERO_STOP = 18,
            CALIB_TEST_4mA = 19,
            CALIB_TEST_20mA = 20,
            CALIB_TEST_XmA = 21,
            CALIB_TEST_CANCEL = 22,
            RESET_UID = 23,
            RESET_MOTOHOURS = 24,
            CHANGE_MODE = 25,
            WAIT = 26,
            READ_HW = 27,
            SET_DEFAULT = 28,
            GET_DEFAULT = 29,
            WRITE_HW = 30,
            UNIT_MOD2 = 31,
            CHANNEL_NUM_SET = 32,
            SENSOR_DIRECT_MODE = 33,
            SEND_RECIEVE_LOG_MODE = 34,
            SEND_RESET = 35,
            SEND_DEVICE_FIRMWARE_UPGRADE_MODE = 36,
            SEND_SMART_FIRMWARE_UPGRADE_MODE = 37,
            READ_GAZNAME_TABLE = 38,
            WRITE_GAZ = 39,
        }

        /// <summary>
        /// Exactly three states, numbered explicitly.
        /// </summary>
        public enum eAppState
        {
            Disconnected = 0,
            Connected = 1,
            OfflineMode = 2,
        }

        /// <summary>
        /// Numbered explicitly like eAction; the two enums do not share numbers, so a report code
        /// is not the matching action's value.
        /// </summary>
        public enum eCodeReport
        {
            Disconnect = 0,
            Connect = 1,
            ReadInputs = 2,
            ReadHolds = 3,
            Wrote_Connection = 4,
            Wrote_Serial = 5,
            Wrote_Params = 6,
            Calib_Opened = 7,
            Calib_Wait = 8,
            Calib_4mA_Start = 9,
            Calib_4mA_Stop = 10,
            Calib_20mA_Start = 11,
            Calib_20mA_Stop = 12,
            Calib_Conc_Start = 13,
            Calib_Conc_Continue = 14,
            Calib_Conc_Stop = 15,
            Calib_Zero_Start = 16,
            Calib_Zero_Continue = 17,
            Calib_Zero_Stop = 18,
            Calib_Error = 19,
            Test_4mA = 20,
            Test_20mA = 21,
            Test_XmA = 22,
            Test_Cancel = 23,
            Message = 24,
            Error = 25,
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only created in InitializeComponent, so it can still be null here;
            // when disposing is false, managed components are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form must always be disposed, even when there is no container or disposing
            // is false.
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

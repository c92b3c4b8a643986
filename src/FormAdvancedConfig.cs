/*
 * Shows a read-only, two-column table of values already held in the program-wide records
 * Program.hSensor, Program.hMipex and Program.hAtomConfig. The form reads nothing from the device
 * itself: on Load it copies fields from those three records into grid rows through add. Raw values
 * go in mostly as they are, and a few are scaled, shown as hex or combined from two words first.
 * The grid blocks adding and deleting rows, so Load is the only place rows are created.
 */
using System;
using System.Windows.Forms;

namespace AtomConfigurator
{
    /// <summary>
    /// Просмотр дополнительных параметров: значения, которые опрос уже читает (или паспорт
    /// загрузил) и которые другие окна не показывают. Только чтение.
    /// </summary>
    public partial class FormAdvancedConfig : Form
    {
        public FormAdvancedConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load fires once per form instance, so each opening of the window builds the table once.
        /// The order of the add calls is the order of the rows.
        /// </summary>
        private void FormAdvancedConfig_Load(object sender, EventArgs e)
        {
            Utils.structSensorUsage s = Program.hSensor;
            add("СЕНСОР. Напряжение 3 В", s.U_3V);
            add("СЕНСОР. Напряжение 5 В", s.U_5V);
            add("СЕНСОР. Напряжение на чувствительном элементе", s.U_Sens);
            add("СЕНСОР. Напряжение моста 1", s.U_Bridge1);
            add("СЕНСОР. Напряжение моста 2", s.U_Bridge2);
            add("СЕНСОР. Напряжение на пеллисторе", s.U_Pellistor);
            add("СЕНСОР. Напряжение нагревателя", s.U_Heat);
            add("СЕНСОР. АЦП, младшее слово", s.ADC_Lo);
            add("СЕНСОР. АЦП, старшее слово", s.ADC_Hi);
            add("СЕНСОР. Наработка 1, ч", s.Work_Time1);
            add("СЕНСОР. Наработка 2, ч", s.Work_Time2);
            add("СЕНСОР. Концентрация с учётом наработки 1", s.Work_Conc1);
            add("СЕНСОР. Концентрация с учётом наработки 2", s.Work_Conc2);

            Utils.structMipexUsage m = Program.hMipex;
            // The raw temperature is divided by 100, so 2534 is shown as 25.34.
            add("МИПЕКС. Температура", m.Termo / 100.0f);
            add("МИПЕКС. Ток накала", m.St);
            add("МИПЕКС. Сигнал Us", m.Us);
            add("МИПЕКС. Опорное напряжение", m.Uref);
            add("МИПЕКС. Сигнал S", m.S);
            add("МИПЕКС. СТЗ", m.Stz);
            add("МИПЕКС. СТЗКТ", m.Stzkt);
            add("МИПЕКС. Концентрация, ppm", m.Conc1);
            add("МИПЕКС. Концентрация x10, ppm", m.Conc);
            // Status words are shown as four hex digits, so 0x1A appears as "001A".
            add("МИПЕКС. Слово состояния", m.Status.ToString("X4"));
            add("МИПЕКС. Серийный номер", words(m.Serial));
            add("МИПЕКС. Ограничения", m.Character);
            add("МИПЕКС. Тип", words(m.Type));
            add("МИПЕКС. Версия ПО", words(m.Ver_SW));
            // The two 16-bit halves of the serial number are joined into one integer by
            // BitOperations.ShortsToInteger, with the high word first.
            add("МИПЕКС. Серийный номер сигнализатора", BitOperations.ShortsToInteger(m.Serial_Hi, m.Serial_Lo));

            Utils.structAtomConfig a = Program.hAtomConfig;
            add("Выходной ток (АЦП)", a.Input_I_out_A);
            add("Выходное напряжение", a.Input_U_out_V);
            add("Состояние ЦАП", a.Input_DAC_Status.ToString("X4"));
            add("4 мА: значение, мкА", a.Input_Iout_4mA_Value);
            add("4 мА: код ЦАП", a.Input_Iout_4mA_DAC);
            add("4 мА: код АЦП", a.Input_Iout_4mA_ADC);
            add("20 мА: значение, мкА", a.Input_Iout_20mA_Value);
            add("20 мА: код ЦАП", a.Input_Iout_20mA_DAC);
            add("20 мА: код АЦП", a.Input_Iout_20mA_ADC);
        }

        /// <summary>
        /// The value is passed as an object, so numbers and strings share one method. The two
        /// arguments fill Column_name and then Column_value.
        /// </summary>
        private void add(string name, object value)
        {
            dataGridView_values.Rows.Add(name, value);
        }

        /// <summary>
        /// A null array gives an empty cell. Otherwise each word becomes four hex digits joined by
        /// spaces, so {0x0102, 0xABCD} gives "0102 ABCD".
        /// </summary>
        private static string words(ushort[] values)
        {
            return values == null ? "" : string.Join(" ", Array.ConvertAll(values, v => v.ToString("X4")));
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

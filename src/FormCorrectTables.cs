using System;
using System.Windows.Forms;

namespace AtomConfigurator
{
    /// <summary>
    /// Таблицы коррекции прибора: температурная коррекция нуля (16 слов), температурная коррекция
    /// концентрации (16) и линеаризация (32). Опрос главного окна стоит в WAIT, пока окно открыто.
    /// </summary>
    public partial class FormCorrectTables : Form
    {
        public FormCorrectTables()
        {
            InitializeComponent();
            for (int i = 0; i < 32; i++)
                dataGridView_tables.Rows.Add(new object[] { i });
            // У первых двух таблиц только 16 строк.
            for (int i = 16; i < 32; i++)
            {
                dataGridView_tables.Rows[i].Cells[1].ReadOnly = true;
                dataGridView_tables.Rows[i].Cells[2].ReadOnly = true;
            }
        }

        private void FormCorrectTables_Load(object sender, EventArgs e)
        {
            showTables();
        }

        private void showTables()
        {
            Utils.structAtomConfig a = Program.hAtomConfig;
            for (int i = 0; i < 32; i++)
            {
                // The ternary keeps the index below 16 for the first two tables and empties their
                // cells in rows 16-31.
                dataGridView_tables.Rows[i].Cells[1].Value = i < 16 ? (object)a.CorrectTable_TempZero[i] : null;
                dataGridView_tables.Rows[i].Cells[2].Value = i < 16 ? (object)a.CorrectTable_TempConc[i] : null;
                dataGridView_tables.Rows[i].Cells[3].Value = a.CorrectTable_Linear[i];
            }
        }

        /// <summary>
        /// ushort.Parse throws on a blank cell, on text that is not a whole number and on values
        /// outside 0-65535. The write handler catches this.
        /// </summary>
        private ushort[] column(int col, int count)
        {
            ushort[] table = new ushort[count];
            for (int i = 0; i < count; i++)
                table[i] = ushort.Parse(Convert.ToString(dataGridView_tables.Rows[i].Cells[col].Value));
            return table;
        }

        private void btn_read_Click(object sender, EventArgs e)
        {
            try
            {
                ModbusOperations.readCorrectTable_Z(ref Program.hAtomConfig);
                ModbusOperations.readCorrectTable_C(ref Program.hAtomConfig);
                ModbusOperations.readCorrectTable_L(ref Program.hAtomConfig);
                // If any read throws, the grid is not refreshed, although earlier reads may
                // already have changed Program.hAtomConfig.
                showTables();
                Program.printLog("Таблицы коррекции считаны", 0);
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка чтения таблиц коррекции: " + er.Message);
            }
        }

        private void btn_write_Click(object sender, EventArgs e)
        {
            try
            {
                // All three columns are parsed before the first write, so a bad cell in any table
                // stops the whole write. A failure in a later write leaves the earlier tables
                // already written.
                ushort[] zero = column(1, 16), conc = column(2, 16), linear = column(3, 32);
                ModbusOperations.writeCorrectTable_Z(zero);
                ModbusOperations.writeCorrectTable_C(conc);
                ModbusOperations.writeCorrectTable_L(linear);
                Program.printLog("Таблицы коррекции записаны", 0);
            }
            catch (Exception er)
            {
                MessageBox.Show("Ошибка записи таблиц коррекции: " + er.Message);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

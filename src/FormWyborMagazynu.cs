/*
 * Modal dialog choosing the warehouse for the bulk deletion. IdMag is the chosen warehouse's id,
 * 0 when none is chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace fa_konwerter_dok
{
    public partial class FormWyborMagazynu : Form
    {
        public int IdMag { get; private set; }

        public FormWyborMagazynu(List<Magazyn> magazyny)
        {
            InitializeComponent();
            comboBoxMagazyn.DataSource = magazyny;
            comboBoxMagazyn.DisplayMember = "symbol";
            comboBoxMagazyn.ValueMember = "id";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxMagazyn.SelectedItem != null)
            {
                IdMag = (int)comboBoxMagazyn.SelectedValue;
            }
        }
    }
}

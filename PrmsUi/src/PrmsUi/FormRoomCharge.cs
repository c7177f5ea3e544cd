/*
 * An empty form shell: the constructor only runs InitializeComponent, which creates the components
 * container and sets font scaling and the title; Dispose releases that container.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PRMSUI
{
    public class FormRoomCharge:Form
    {
        private IContainer components = null;

        public FormRoomCharge()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FormRoomCharge";
        }
    }
}

namespace HERO_Controls
{
  partial class hComboContainer
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      hControlManager hControlManager1 = new hControlManager();
      hMouseStateView hMouseStateView1 = new hMouseStateView();
      hLinearGradientColor hLinearGradientColor1 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor2 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor3 = new hLinearGradientColor();
      hMouseStateView hMouseStateView2 = new hMouseStateView();
      hLinearGradientColor hLinearGradientColor4 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor5 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor6 = new hLinearGradientColor();
      hMouseStateView hMouseStateView3 = new hMouseStateView();
      hLinearGradientColor hLinearGradientColor7 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor8 = new hLinearGradientColor();
      hLinearGradientColor hLinearGradientColor9 = new hLinearGradientColor();
      this.hLabel1 = new hLabel();
      this.SuspendLayout();
      // 
      // hLabel1
      // 
      this.hLabel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.hLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hLabel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.hLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
      this.hLabel1.ForeColor = System.Drawing.Color.DodgerBlue;
      this.hLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.hLabel1.Location = new System.Drawing.Point(0, 0);
      hControlManager1.Enabled = true;
      hControlManager1.FitToSizeText = true;
      hLinearGradientColor1.Angle = 0F;
      hLinearGradientColor1.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor1.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor1.UseGradient = true;
      hMouseStateView1.BackColor = hLinearGradientColor1;
      hLinearGradientColor2.Angle = 0F;
      hLinearGradientColor2.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor2.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor2.UseGradient = true;
      hMouseStateView1.BorderColor = hLinearGradientColor2;
      hMouseStateView1.BorderWidth = 0F;
      hMouseStateView1.ChangeBackColor = true;
      hMouseStateView1.ChangeBorderColor = true;
      hMouseStateView1.ChangeFont = false;
      hMouseStateView1.ChangeForeColor = true;
      hMouseStateView1.Enabled = true;
      hLinearGradientColor3.Angle = 0F;
      hLinearGradientColor3.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor3.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor3.UseGradient = true;
      hMouseStateView1.FocusBorderColor = hLinearGradientColor3;
      hMouseStateView1.FocusBorderWidth = 0F;
      hMouseStateView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      hMouseStateView1.ForeColor = System.Drawing.Color.DodgerBlue;
      hMouseStateView1.MaxFontSize = 10F;
      hMouseStateView1.MinFontSize = 6F;
      hMouseStateView1.UseFocusBorder = true;
      hControlManager1.MouseClickedView = hMouseStateView1;
      hLinearGradientColor4.Angle = 90F;
      hLinearGradientColor4.Color1 = System.Drawing.Color.Silver;
      hLinearGradientColor4.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor4.UseGradient = true;
      hMouseStateView2.BackColor = hLinearGradientColor4;
      hLinearGradientColor5.Angle = 0F;
      hLinearGradientColor5.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor5.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor5.UseGradient = true;
      hMouseStateView2.BorderColor = hLinearGradientColor5;
      hMouseStateView2.BorderWidth = 0F;
      hMouseStateView2.ChangeBackColor = true;
      hMouseStateView2.ChangeBorderColor = true;
      hMouseStateView2.ChangeFont = false;
      hMouseStateView2.ChangeForeColor = true;
      hMouseStateView2.Enabled = true;
      hLinearGradientColor6.Angle = 0F;
      hLinearGradientColor6.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor6.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor6.UseGradient = true;
      hMouseStateView2.FocusBorderColor = hLinearGradientColor6;
      hMouseStateView2.FocusBorderWidth = 0F;
      hMouseStateView2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      hMouseStateView2.ForeColor = System.Drawing.Color.DodgerBlue;
      hMouseStateView2.MaxFontSize = 10F;
      hMouseStateView2.MinFontSize = 6F;
      hMouseStateView2.UseFocusBorder = true;
      hControlManager1.MouseHoverView = hMouseStateView2;
      hControlManager1.MouseState = E_MouseState.Out;
      hLinearGradientColor7.Angle = 90F;
      hLinearGradientColor7.Color1 = System.Drawing.Color.Silver;
      hLinearGradientColor7.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor7.UseGradient = true;
      hMouseStateView3.BackColor = hLinearGradientColor7;
      hLinearGradientColor8.Angle = 0F;
      hLinearGradientColor8.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor8.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor8.UseGradient = true;
      hMouseStateView3.BorderColor = hLinearGradientColor8;
      hMouseStateView3.BorderWidth = 0F;
      hMouseStateView3.ChangeBackColor = true;
      hMouseStateView3.ChangeBorderColor = true;
      hMouseStateView3.ChangeFont = false;
      hMouseStateView3.ChangeForeColor = true;
      hMouseStateView3.Enabled = true;
      hLinearGradientColor9.Angle = 0F;
      hLinearGradientColor9.Color1 = System.Drawing.Color.Gray;
      hLinearGradientColor9.Color2 = System.Drawing.Color.WhiteSmoke;
      hLinearGradientColor9.UseGradient = true;
      hMouseStateView3.FocusBorderColor = hLinearGradientColor9;
      hMouseStateView3.FocusBorderWidth = 0F;
      hMouseStateView3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      hMouseStateView3.ForeColor = System.Drawing.Color.DodgerBlue;
      hMouseStateView3.MaxFontSize = 10F;
      hMouseStateView3.MinFontSize = 6F;
      hMouseStateView3.UseFocusBorder = true;
      hControlManager1.NormalView = hMouseStateView3;
      hControlManager1.Parent = this.hLabel1;
      this.hLabel1.Manager = hControlManager1;
      this.hLabel1.Name = "hLabel1";
      this.hLabel1.Size = new System.Drawing.Size(334, 23);
      this.hLabel1.TabIndex = 1;
      this.hLabel1.Text = "hComboContainer";
      this.hLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // hDropPanel
      // 
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Controls.Add(this.hLabel1);
      this.Name = "hDropPanel";
      this.Size = new System.Drawing.Size(334, 324);
      this.ResumeLayout(false);
    }

    #endregion

    private hLabel hLabel1;
  }
}

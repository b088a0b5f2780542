namespace ConnectionsInsight
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            bannerPictureBox = new System.Windows.Forms.PictureBox();
            mainTabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            statusTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            monitoringButton = new System.Windows.Forms.Button();
            monitoredInstrumentsLabel = new System.Windows.Forms.Label();
            monitoredInstrumentsListView = new System.Windows.Forms.ListView();
            typeColumnHeader = new System.Windows.Forms.ColumnHeader();
            serialNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            systemColumnHeader = new System.Windows.Forms.ColumnHeader();
            statusTabHelpButton = new System.Windows.Forms.Button();
            statusExplanationLabel = new System.Windows.Forms.Label();
            statusLabel = new System.Windows.Forms.Label();
            statusPictureBox = new System.Windows.Forms.PictureBox();
            statusBackgroundLabel = new System.Windows.Forms.Label();
            iHelpTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            saveIHelpDataExplanationLabel = new System.Windows.Forms.Label();
            submitIHelpRequestExplanationLabel = new System.Windows.Forms.Label();
            saveIHelpDataButton = new System.Windows.Forms.Button();
            submitIHelpRequestButton = new System.Windows.Forms.Button();
            iHelpTabHelpButton = new System.Windows.Forms.Button();
            dataToIncludeGroupBox = new MainForm.CustomGroupBox();
            browseButton = new System.Windows.Forms.Button();
            includeFileTextBox = new System.Windows.Forms.TextBox();
            includeFileCheckBox = new System.Windows.Forms.CheckBox();
            includeMethodCheckBox = new System.Windows.Forms.CheckBox();
            includeComputerCheckBox = new System.Windows.Forms.CheckBox();
            includeInstrumentCheckBox = new System.Windows.Forms.CheckBox();
            personToContactGroupBox = new MainForm.CustomGroupBox();
            otherContactRadioButton = new System.Windows.Forms.RadioButton();
            serviceContactRadioButton = new System.Windows.Forms.RadioButton();
            secondaryContactRadioButton = new System.Windows.Forms.RadioButton();
            emailAddressTextBox = new System.Windows.Forms.TextBox();
            emailAddressLabel = new System.Windows.Forms.Label();
            phoneNumberTextBox = new System.Windows.Forms.TextBox();
            phoneNumberLabel = new System.Windows.Forms.Label();
            titleTextBox = new System.Windows.Forms.TextBox();
            titleLabel = new System.Windows.Forms.Label();
            lastNameTextBox = new System.Windows.Forms.TextBox();
            lastNameLabel = new System.Windows.Forms.Label();
            firstNameTextBox = new System.Windows.Forms.TextBox();
            firstNameLabel = new System.Windows.Forms.Label();
            primaryContactRadioButton = new System.Windows.Forms.RadioButton();
            descriptionTextBox = new System.Windows.Forms.TextBox();
            descriptionLabel = new System.Windows.Forms.Label();
            iAssistTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            iAssistExplanationLabel = new System.Windows.Forms.Label();
            sessionGroupBox = new MainForm.CustomGroupBox();
            sessionDurationValueLabel = new System.Windows.Forms.Label();
            sessionStartValueLabel = new System.Windows.Forms.Label();
            sessionPasswordValueLabel = new System.Windows.Forms.Label();
            sessionPasswordLabel = new System.Windows.Forms.Label();
            sessionDurationLabel = new System.Windows.Forms.Label();
            sessionStartLabel = new System.Windows.Forms.Label();
            iAssistButton = new System.Windows.Forms.Button();
            iAssistTabHelpButton = new System.Windows.Forms.Button();
            iAssistBackgroundLabel = new System.Windows.Forms.Label();
            settingsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            locationSettingsGroupBox = new MainForm.CustomGroupBox();
            locationSettingsRequiredLabel = new System.Windows.Forms.Label();
            roomTextBox = new System.Windows.Forms.TextBox();
            postalCodeTextBox = new System.Windows.Forms.TextBox();
            stateTextBox = new System.Windows.Forms.TextBox();
            cityTextBox = new System.Windows.Forms.TextBox();
            address2TextBox = new System.Windows.Forms.TextBox();
            address1TextBox = new System.Windows.Forms.TextBox();
            roomLabel = new System.Windows.Forms.Label();
            countryLabel = new System.Windows.Forms.Label();
            postalCodeLabel = new System.Windows.Forms.Label();
            stateLabel = new System.Windows.Forms.Label();
            cityLabel = new System.Windows.Forms.Label();
            addressLabel = new System.Windows.Forms.Label();
            countryComboBox = new System.Windows.Forms.ComboBox();
            companyTextBox = new System.Windows.Forms.TextBox();
            companyLabel = new System.Windows.Forms.Label();
            primaryContactSettingsGroupBox = new MainForm.CustomGroupBox();
            primaryContactSettingsRequiredLabel = new System.Windows.Forms.Label();
            primaryEmailAddressTextBox = new System.Windows.Forms.TextBox();
            primaryEmailAddressLabel = new System.Windows.Forms.Label();
            primaryPhoneNumberTextBox = new System.Windows.Forms.TextBox();
            primaryPhoneNumberLabel = new System.Windows.Forms.Label();
            primaryTitleTextBox = new System.Windows.Forms.TextBox();
            primaryTitleLabel = new System.Windows.Forms.Label();
            primaryLastNameTextBox = new System.Windows.Forms.TextBox();
            primaryLastNameLabel = new System.Windows.Forms.Label();
            primaryFirstNameTextBox = new System.Windows.Forms.TextBox();
            primaryFirstNameLabel = new System.Windows.Forms.Label();
            secondaryContactSettingsGroupBox = new MainForm.CustomGroupBox();
            secondaryEmailAddressTextBox = new System.Windows.Forms.TextBox();
            secondaryEmailAddressLabel = new System.Windows.Forms.Label();
            secondaryPhoneNumberTextBox = new System.Windows.Forms.TextBox();
            secondaryPhoneNumberLabel = new System.Windows.Forms.Label();
            secondaryTitleTextBox = new System.Windows.Forms.TextBox();
            secondaryTitleLabel = new System.Windows.Forms.Label();
            secondaryLastNameTextBox = new System.Windows.Forms.TextBox();
            secondaryLastNameLabel = new System.Windows.Forms.Label();
            secondaryFirstNameTextBox = new System.Windows.Forms.TextBox();
            secondaryFirstNameLabel = new System.Windows.Forms.Label();
            serviceContactSettingsGroupBox = new MainForm.CustomGroupBox();
            serviceEmailAddressTextBox = new System.Windows.Forms.TextBox();
            serviceEmailAddressLabel = new System.Windows.Forms.Label();
            servicePhoneNumberTextBox = new System.Windows.Forms.TextBox();
            servicePhoneNumberLabel = new System.Windows.Forms.Label();
            serviceTitleTextBox = new System.Windows.Forms.TextBox();
            serviceTitleLabel = new System.Windows.Forms.Label();
            serviceLastNameTextBox = new System.Windows.Forms.TextBox();
            serviceLastNameLabel = new System.Windows.Forms.Label();
            serviceFirstNameTextBox = new System.Windows.Forms.TextBox();
            serviceFirstNameLabel = new System.Windows.Forms.Label();
            connectionSettingsGroupBox = new MainForm.CustomGroupBox();
            automaticallyEndIAssistSessionsCheckBox = new System.Windows.Forms.CheckBox();
            automaticallyEndIAssistSessionsComboBox = new System.Windows.Forms.ComboBox();
            passwordTextBox = new System.Windows.Forms.TextBox();
            passwordLabel = new System.Windows.Forms.Label();
            usernameTextBox = new System.Windows.Forms.TextBox();
            usernameLabel = new System.Windows.Forms.Label();
            portTextBox = new System.Windows.Forms.TextBox();
            portLabel = new System.Windows.Forms.Label();
            ipAddressTextBox = new System.Windows.Forms.TextBox();
            ipAddressLabel = new System.Windows.Forms.Label();
            useProxyServerCheckBox = new System.Windows.Forms.CheckBox();
            miscellaneousSettingsGroupBox = new MainForm.CustomGroupBox();
            notesTextBox = new System.Windows.Forms.TextBox();
            notesLabel = new System.Windows.Forms.Label();
            miscellaneousSettingsRadioButton = new System.Windows.Forms.RadioButton();
            connectionSettingsRadioButton = new System.Windows.Forms.RadioButton();
            serviceContactSettingsRadioButton = new System.Windows.Forms.RadioButton();
            locationSettingsRadioButton = new System.Windows.Forms.RadioButton();
            secondaryContactSettingsRadioButton = new System.Windows.Forms.RadioButton();
            primaryContactSettingsRadioButton = new System.Windows.Forms.RadioButton();
            settingsTabHelpButton = new System.Windows.Forms.Button();
            saveButton = new System.Windows.Forms.Button();
            logTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            logTabHelpButton = new System.Windows.Forms.Button();
            exportButton = new System.Windows.Forms.Button();
            printButton = new System.Windows.Forms.Button();
            logListView = new System.Windows.Forms.ListView();
            dateTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            eventColumnHeader = new System.Windows.Forms.ColumnHeader();
            aboutTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            logoPictureBox = new System.Windows.Forms.PictureBox();
            aboutTabHelpButton = new System.Windows.Forms.Button();
            copyrightLabel = new System.Windows.Forms.Label();
            versionLabel = new System.Windows.Forms.Label();
            idLabel = new System.Windows.Forms.Label();
            companyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            address1ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            address2ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            cityErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            stateErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            postalCodeErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            countryErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            roomErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            primaryFirstNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            primaryTitleErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            primaryPhoneNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            primaryEmailAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            secondaryFirstNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            secondaryTitleErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            secondaryPhoneNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            secondaryEmailAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            serviceFirstNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            serviceTitleErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            servicePhoneNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            serviceEmailAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            notifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            enableDisableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            iHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            iAssistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            primaryLastNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            secondaryLastNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            serviceLastNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ipAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            portErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            descriptionErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            includeFileErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            firstNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            lastNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            titleErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            phoneNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            emailAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            usernameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            passwordErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            notesErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(bannerPictureBox)).BeginInit();
            mainTabControl.SuspendLayout();
            ((System.Windows.Forms.Control)(statusTabPage)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(statusPictureBox)).BeginInit();
            ((System.Windows.Forms.Control)(iHelpTabPage)).SuspendLayout();
            dataToIncludeGroupBox.SuspendLayout();
            personToContactGroupBox.SuspendLayout();
            ((System.Windows.Forms.Control)(iAssistTabPage)).SuspendLayout();
            sessionGroupBox.SuspendLayout();
            ((System.Windows.Forms.Control)(settingsTabPage)).SuspendLayout();
            locationSettingsGroupBox.SuspendLayout();
            primaryContactSettingsGroupBox.SuspendLayout();
            secondaryContactSettingsGroupBox.SuspendLayout();
            serviceContactSettingsGroupBox.SuspendLayout();
            connectionSettingsGroupBox.SuspendLayout();
            miscellaneousSettingsGroupBox.SuspendLayout();
            ((System.Windows.Forms.Control)(logTabPage)).SuspendLayout();
            ((System.Windows.Forms.Control)(aboutTabPage)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(companyErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(address1ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(address2ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cityErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stateErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(postalCodeErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(countryErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(roomErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(primaryFirstNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(primaryTitleErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(primaryPhoneNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(primaryEmailAddressErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryFirstNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTitleErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryPhoneNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryEmailAddressErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serviceFirstNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serviceTitleErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(servicePhoneNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serviceEmailAddressErrorProvider)).BeginInit();
            notifyIconContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(primaryLastNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryLastNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serviceLastNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ipAddressErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(portErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(descriptionErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(includeFileErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(firstNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastNameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(titleErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(phoneNumberErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emailAddressErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usernameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(passwordErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(notesErrorProvider)).BeginInit();
            base.SuspendLayout();
            // 
            // bannerPictureBox
            // 
            resources.ApplyResources(bannerPictureBox, "bannerPictureBox");
            bannerPictureBox.Name = "bannerPictureBox";
            bannerPictureBox.TabStop = false;
            // 
            // mainTabControl
            // 
            mainTabControl.AllowDragReorder = false;
            ((System.Windows.Forms.Control)(mainTabControl)).AllowDrop = false;
            ((System.Windows.Forms.Control)(mainTabControl)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            mainTabControl.BoldSelectedPage = true;
            mainTabControl.DragOverSelect = false;
            resources.ApplyResources(mainTabControl, "mainTabControl");
            mainTabControl.IDEPixelArea = false;
            ((System.Windows.Forms.Control)(mainTabControl)).Name = "mainTabControl";
            mainTabControl.PositionTop = true;
            mainTabControl.SelectedIndex = 0;
            mainTabControl.ShrinkPagesToFit = false;
            mainTabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] { statusTabPage, iHelpTabPage, iAssistTabPage, settingsTabPage, logTabPage, aboutTabPage });
            mainTabControl.TextTips = true;
            mainTabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(mainTabControl_SelectionChanged);
            // 
            // statusTabPage
            // 
            resources.ApplyResources(statusTabPage, "statusTabPage");
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(monitoringButton);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(monitoredInstrumentsLabel);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(monitoredInstrumentsListView);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(statusTabHelpButton);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(statusExplanationLabel);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(statusLabel);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(statusPictureBox);
            ((System.Windows.Forms.Control)(statusTabPage)).Controls.Add(statusBackgroundLabel);
            statusTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            statusTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            statusTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(statusTabPage)).Name = "statusTabPage";
            statusTabPage.SelectBackColor = System.Drawing.Color.Empty;
            statusTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            statusTabPage.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // monitoringButton
            // 
            resources.ApplyResources(monitoringButton, "monitoringButton");
            monitoringButton.Name = "monitoringButton";
            monitoringButton.UseVisualStyleBackColor = true;
            monitoringButton.Click += new System.EventHandler(monitoringButton_Click);
            // 
            // monitoredInstrumentsLabel
            // 
            monitoredInstrumentsLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(monitoredInstrumentsLabel, "monitoredInstrumentsLabel");
            monitoredInstrumentsLabel.Name = "monitoredInstrumentsLabel";
            // 
            // monitoredInstrumentsListView
            // 
            monitoredInstrumentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { typeColumnHeader, serialNumberColumnHeader, systemColumnHeader });
            monitoredInstrumentsListView.FullRowSelect = true;
            monitoredInstrumentsListView.GridLines = true;
            resources.ApplyResources(monitoredInstrumentsListView, "monitoredInstrumentsListView");
            monitoredInstrumentsListView.MultiSelect = false;
            monitoredInstrumentsListView.Name = "monitoredInstrumentsListView";
            monitoredInstrumentsListView.UseCompatibleStateImageBehavior = false;
            monitoredInstrumentsListView.View = System.Windows.Forms.View.Details;
            monitoredInstrumentsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(monitoredInstrumentsListView_ColumnClick);
            // 
            // typeColumnHeader
            // 
            resources.ApplyResources(typeColumnHeader, "typeColumnHeader");
            // 
            // serialNumberColumnHeader
            // 
            resources.ApplyResources(serialNumberColumnHeader, "serialNumberColumnHeader");
            // 
            // systemColumnHeader
            // 
            resources.ApplyResources(systemColumnHeader, "systemColumnHeader");
            // 
            // statusTabHelpButton
            // 
            resources.ApplyResources(statusTabHelpButton, "statusTabHelpButton");
            statusTabHelpButton.Name = "statusTabHelpButton";
            statusTabHelpButton.UseVisualStyleBackColor = true;
            statusTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // statusExplanationLabel
            // 
            statusExplanationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            resources.ApplyResources(statusExplanationLabel, "statusExplanationLabel");
            statusExplanationLabel.Name = "statusExplanationLabel";
            // 
            // statusLabel
            // 
            statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            // 
            // statusPictureBox
            // 
            resources.ApplyResources(statusPictureBox, "statusPictureBox");
            statusPictureBox.Name = "statusPictureBox";
            statusPictureBox.TabStop = false;
            // 
            // statusBackgroundLabel
            // 
            statusBackgroundLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            resources.ApplyResources(statusBackgroundLabel, "statusBackgroundLabel");
            statusBackgroundLabel.Name = "statusBackgroundLabel";
            // 
            // iHelpTabPage
            // 
            resources.ApplyResources(iHelpTabPage, "iHelpTabPage");
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(saveIHelpDataExplanationLabel);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(submitIHelpRequestExplanationLabel);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(saveIHelpDataButton);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(submitIHelpRequestButton);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(iHelpTabHelpButton);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(dataToIncludeGroupBox);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(personToContactGroupBox);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(descriptionTextBox);
            ((System.Windows.Forms.Control)(iHelpTabPage)).Controls.Add(descriptionLabel);
            iHelpTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            iHelpTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            iHelpTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(iHelpTabPage)).Name = "iHelpTabPage";
            iHelpTabPage.SelectBackColor = System.Drawing.Color.Empty;
            iHelpTabPage.Selected = false;
            iHelpTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            iHelpTabPage.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // saveIHelpDataExplanationLabel
            // 
            saveIHelpDataExplanationLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(saveIHelpDataExplanationLabel, "saveIHelpDataExplanationLabel");
            saveIHelpDataExplanationLabel.Name = "saveIHelpDataExplanationLabel";
            // 
            // submitIHelpRequestExplanationLabel
            // 
            submitIHelpRequestExplanationLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(submitIHelpRequestExplanationLabel, "submitIHelpRequestExplanationLabel");
            submitIHelpRequestExplanationLabel.Name = "submitIHelpRequestExplanationLabel";
            // 
            // saveIHelpDataButton
            // 
            resources.ApplyResources(saveIHelpDataButton, "saveIHelpDataButton");
            saveIHelpDataButton.Name = "saveIHelpDataButton";
            saveIHelpDataButton.UseVisualStyleBackColor = true;
            saveIHelpDataButton.Click += new System.EventHandler(saveIHelpDataButton_Click);
            // 
            // submitIHelpRequestButton
            // 
            resources.ApplyResources(submitIHelpRequestButton, "submitIHelpRequestButton");
            submitIHelpRequestButton.Name = "submitIHelpRequestButton";
            submitIHelpRequestButton.UseVisualStyleBackColor = true;
            submitIHelpRequestButton.Click += new System.EventHandler(submitIHelpRequestButton_Click);
            // 
            // iHelpTabHelpButton
            // 
            resources.ApplyResources(iHelpTabHelpButton, "iHelpTabHelpButton");
            iHelpTabHelpButton.Name = "iHelpTabHelpButton";
            iHelpTabHelpButton.UseVisualStyleBackColor = true;
            iHelpTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // dataToIncludeGroupBox
            // 
            dataToIncludeGroupBox.BackColor = System.Drawing.Color.Transparent;
            dataToIncludeGroupBox.Controls.Add(browseButton);
            dataToIncludeGroupBox.Controls.Add(includeFileTextBox);
            dataToIncludeGroupBox.Controls.Add(includeFileCheckBox);
            dataToIncludeGroupBox.Controls.Add(includeMethodCheckBox);
            dataToIncludeGroupBox.Controls.Add(includeComputerCheckBox);
            dataToIncludeGroupBox.Controls.Add(includeInstrumentCheckBox);
            resources.ApplyResources(dataToIncludeGroupBox, "dataToIncludeGroupBox");
            dataToIncludeGroupBox.Name = "dataToIncludeGroupBox";
            dataToIncludeGroupBox.TabStop = false;
            // 
            // browseButton
            // 
            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(browseButton_Click);
            // 
            // includeFileTextBox
            // 
            resources.ApplyResources(includeFileTextBox, "includeFileTextBox");
            includeFileTextBox.Name = "includeFileTextBox";
            includeFileTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // includeFileCheckBox
            // 
            resources.ApplyResources(includeFileCheckBox, "includeFileCheckBox");
            includeFileCheckBox.Name = "includeFileCheckBox";
            includeFileCheckBox.UseVisualStyleBackColor = true;
            includeFileCheckBox.CheckedChanged += new System.EventHandler(includeFileCheckBox_CheckedChanged);
            // 
            // includeMethodCheckBox
            // 
            resources.ApplyResources(includeMethodCheckBox, "includeMethodCheckBox");
            includeMethodCheckBox.Name = "includeMethodCheckBox";
            includeMethodCheckBox.UseVisualStyleBackColor = true;
            // 
            // includeComputerCheckBox
            // 
            includeComputerCheckBox.Checked = true;
            includeComputerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(includeComputerCheckBox, "includeComputerCheckBox");
            includeComputerCheckBox.Name = "includeComputerCheckBox";
            includeComputerCheckBox.UseVisualStyleBackColor = true;
            // 
            // includeInstrumentCheckBox
            // 
            includeInstrumentCheckBox.Checked = true;
            includeInstrumentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(includeInstrumentCheckBox, "includeInstrumentCheckBox");
            includeInstrumentCheckBox.Name = "includeInstrumentCheckBox";
            includeInstrumentCheckBox.UseVisualStyleBackColor = true;
            // 
            // personToContactGroupBox
            // 
            personToContactGroupBox.BackColor = System.Drawing.Color.Transparent;
            personToContactGroupBox.Controls.Add(otherContactRadioButton);
            personToContactGroupBox.Controls.Add(serviceContactRadioButton);
            personToContactGroupBox.Controls.Add(secondaryContactRadioButton);
            personToContactGroupBox.Controls.Add(emailAddressTextBox);
            personToContactGroupBox.Controls.Add(emailAddressLabel);
            personToContactGroupBox.Controls.Add(phoneNumberTextBox);
            personToContactGroupBox.Controls.Add(phoneNumberLabel);
            personToContactGroupBox.Controls.Add(titleTextBox);
            personToContactGroupBox.Controls.Add(titleLabel);
            personToContactGroupBox.Controls.Add(lastNameTextBox);
            personToContactGroupBox.Controls.Add(lastNameLabel);
            personToContactGroupBox.Controls.Add(firstNameTextBox);
            personToContactGroupBox.Controls.Add(firstNameLabel);
            personToContactGroupBox.Controls.Add(primaryContactRadioButton);
            resources.ApplyResources(personToContactGroupBox, "personToContactGroupBox");
            personToContactGroupBox.Name = "personToContactGroupBox";
            personToContactGroupBox.TabStop = false;
            // 
            // otherContactRadioButton
            // 
            resources.ApplyResources(otherContactRadioButton, "otherContactRadioButton");
            otherContactRadioButton.Name = "otherContactRadioButton";
            otherContactRadioButton.UseVisualStyleBackColor = true;
            otherContactRadioButton.CheckedChanged += new System.EventHandler(otherContactRadioButton_CheckedChanged);
            // 
            // serviceContactRadioButton
            // 
            resources.ApplyResources(serviceContactRadioButton, "serviceContactRadioButton");
            serviceContactRadioButton.Name = "serviceContactRadioButton";
            serviceContactRadioButton.UseVisualStyleBackColor = true;
            serviceContactRadioButton.CheckedChanged += new System.EventHandler(serviceContactRadioButton_CheckedChanged);
            // 
            // secondaryContactRadioButton
            // 
            resources.ApplyResources(secondaryContactRadioButton, "secondaryContactRadioButton");
            secondaryContactRadioButton.Name = "secondaryContactRadioButton";
            secondaryContactRadioButton.UseVisualStyleBackColor = true;
            secondaryContactRadioButton.CheckedChanged += new System.EventHandler(secondaryContactRadioButton_CheckedChanged);
            // 
            // emailAddressTextBox
            // 
            resources.ApplyResources(emailAddressTextBox, "emailAddressTextBox");
            emailAddressTextBox.Name = "emailAddressTextBox";
            emailAddressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // emailAddressLabel
            // 
            resources.ApplyResources(emailAddressLabel, "emailAddressLabel");
            emailAddressLabel.Name = "emailAddressLabel";
            // 
            // phoneNumberTextBox
            // 
            resources.ApplyResources(phoneNumberTextBox, "phoneNumberTextBox");
            phoneNumberTextBox.Name = "phoneNumberTextBox";
            phoneNumberTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // phoneNumberLabel
            // 
            resources.ApplyResources(phoneNumberLabel, "phoneNumberLabel");
            phoneNumberLabel.Name = "phoneNumberLabel";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(titleTextBox, "titleTextBox");
            titleTextBox.Name = "titleTextBox";
            titleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.Name = "titleLabel";
            // 
            // lastNameTextBox
            // 
            resources.ApplyResources(lastNameTextBox, "lastNameTextBox");
            lastNameTextBox.Name = "lastNameTextBox";
            lastNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // lastNameLabel
            // 
            resources.ApplyResources(lastNameLabel, "lastNameLabel");
            lastNameLabel.Name = "lastNameLabel";
            // 
            // firstNameTextBox
            // 
            resources.ApplyResources(firstNameTextBox, "firstNameTextBox");
            firstNameTextBox.Name = "firstNameTextBox";
            firstNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // firstNameLabel
            // 
            resources.ApplyResources(firstNameLabel, "firstNameLabel");
            firstNameLabel.Name = "firstNameLabel";
            // 
            // primaryContactRadioButton
            // 
            resources.ApplyResources(primaryContactRadioButton, "primaryContactRadioButton");
            primaryContactRadioButton.Name = "primaryContactRadioButton";
            primaryContactRadioButton.UseVisualStyleBackColor = true;
            primaryContactRadioButton.CheckedChanged += new System.EventHandler(primaryContactRadioButton_CheckedChanged);
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(descriptionTextBox, "descriptionTextBox");
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // descriptionLabel
            // 
            descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.Name = "descriptionLabel";
            // 
            // iAssistTabPage
            // 
            resources.ApplyResources(iAssistTabPage, "iAssistTabPage");
            ((System.Windows.Forms.Control)(iAssistTabPage)).Controls.Add(iAssistExplanationLabel);
            ((System.Windows.Forms.Control)(iAssistTabPage)).Controls.Add(sessionGroupBox);
            ((System.Windows.Forms.Control)(iAssistTabPage)).Controls.Add(iAssistButton);
            ((System.Windows.Forms.Control)(iAssistTabPage)).Controls.Add(iAssistTabHelpButton);
            ((System.Windows.Forms.Control)(iAssistTabPage)).Controls.Add(iAssistBackgroundLabel);
            iAssistTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            iAssistTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            iAssistTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(iAssistTabPage)).Name = "iAssistTabPage";
            iAssistTabPage.SelectBackColor = System.Drawing.Color.Empty;
            iAssistTabPage.Selected = false;
            iAssistTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            iAssistTabPage.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // iAssistExplanationLabel
            // 
            iAssistExplanationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            resources.ApplyResources(iAssistExplanationLabel, "iAssistExplanationLabel");
            iAssistExplanationLabel.Name = "iAssistExplanationLabel";
            // 
            // sessionGroupBox
            // 
            sessionGroupBox.BackColor = System.Drawing.Color.Transparent;
            sessionGroupBox.Controls.Add(sessionDurationValueLabel);
            sessionGroupBox.Controls.Add(sessionStartValueLabel);
            sessionGroupBox.Controls.Add(sessionPasswordValueLabel);
            sessionGroupBox.Controls.Add(sessionPasswordLabel);
            sessionGroupBox.Controls.Add(sessionDurationLabel);
            sessionGroupBox.Controls.Add(sessionStartLabel);
            resources.ApplyResources(sessionGroupBox, "sessionGroupBox");
            sessionGroupBox.Name = "sessionGroupBox";
            sessionGroupBox.TabStop = false;
            // 
            // sessionDurationValueLabel
            // 
            resources.ApplyResources(sessionDurationValueLabel, "sessionDurationValueLabel");
            sessionDurationValueLabel.Name = "sessionDurationValueLabel";
            // 
            // sessionStartValueLabel
            // 
            resources.ApplyResources(sessionStartValueLabel, "sessionStartValueLabel");
            sessionStartValueLabel.Name = "sessionStartValueLabel";
            // 
            // sessionPasswordValueLabel
            // 
            sessionPasswordValueLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(sessionPasswordValueLabel, "sessionPasswordValueLabel");
            sessionPasswordValueLabel.Name = "sessionPasswordValueLabel";
            // 
            // sessionPasswordLabel
            // 
            resources.ApplyResources(sessionPasswordLabel, "sessionPasswordLabel");
            sessionPasswordLabel.Name = "sessionPasswordLabel";
            // 
            // sessionDurationLabel
            // 
            resources.ApplyResources(sessionDurationLabel, "sessionDurationLabel");
            sessionDurationLabel.Name = "sessionDurationLabel";
            // 
            // sessionStartLabel
            // 
            resources.ApplyResources(sessionStartLabel, "sessionStartLabel");
            sessionStartLabel.Name = "sessionStartLabel";
            // 
            // iAssistButton
            // 
            resources.ApplyResources(iAssistButton, "iAssistButton");
            iAssistButton.Name = "iAssistButton";
            iAssistButton.UseVisualStyleBackColor = true;
            iAssistButton.Click += new System.EventHandler(iAssistButton_Click);
            // 
            // iAssistTabHelpButton
            // 
            resources.ApplyResources(iAssistTabHelpButton, "iAssistTabHelpButton");
            iAssistTabHelpButton.Name = "iAssistTabHelpButton";
            iAssistTabHelpButton.UseVisualStyleBackColor = true;
            iAssistTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // iAssistBackgroundLabel
            // 
            iAssistBackgroundLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            resources.ApplyResources(iAssistBackgroundLabel, "iAssistBackgroundLabel");
            iAssistBackgroundLabel.Name = "iAssistBackgroundLabel";
            // 
            // settingsTabPage
            // 
            resources.ApplyResources(settingsTabPage, "settingsTabPage");
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(locationSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(primaryContactSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(secondaryContactSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(serviceContactSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(connectionSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(miscellaneousSettingsGroupBox);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(miscellaneousSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(connectionSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(serviceContactSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(locationSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(secondaryContactSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(primaryContactSettingsRadioButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(settingsTabHelpButton);
            ((System.Windows.Forms.Control)(settingsTabPage)).Controls.Add(saveButton);
            settingsTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            settingsTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            settingsTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(settingsTabPage)).Name = "settingsTabPage";
            settingsTabPage.SelectBackColor = System.Drawing.Color.Empty;
            settingsTabPage.Selected = false;
            settingsTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            settingsTabPage.SelectTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(settingsTabPage)).Validating += new System.ComponentModel.CancelEventHandler(settingsTabPage_Validating);
            // 
            // locationSettingsGroupBox
            // 
            locationSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            locationSettingsGroupBox.Controls.Add(locationSettingsRequiredLabel);
            locationSettingsGroupBox.Controls.Add(roomTextBox);
            locationSettingsGroupBox.Controls.Add(postalCodeTextBox);
            locationSettingsGroupBox.Controls.Add(stateTextBox);
            locationSettingsGroupBox.Controls.Add(cityTextBox);
            locationSettingsGroupBox.Controls.Add(address2TextBox);
            locationSettingsGroupBox.Controls.Add(address1TextBox);
            locationSettingsGroupBox.Controls.Add(roomLabel);
            locationSettingsGroupBox.Controls.Add(countryLabel);
            locationSettingsGroupBox.Controls.Add(postalCodeLabel);
            locationSettingsGroupBox.Controls.Add(stateLabel);
            locationSettingsGroupBox.Controls.Add(cityLabel);
            locationSettingsGroupBox.Controls.Add(addressLabel);
            locationSettingsGroupBox.Controls.Add(countryComboBox);
            locationSettingsGroupBox.Controls.Add(companyTextBox);
            locationSettingsGroupBox.Controls.Add(companyLabel);
            resources.ApplyResources(locationSettingsGroupBox, "locationSettingsGroupBox");
            locationSettingsGroupBox.Name = "locationSettingsGroupBox";
            locationSettingsGroupBox.TabStop = false;
            // 
            // locationSettingsRequiredLabel
            // 
            resources.ApplyResources(locationSettingsRequiredLabel, "locationSettingsRequiredLabel");
            locationSettingsRequiredLabel.Name = "locationSettingsRequiredLabel";
            // 
            // roomTextBox
            // 
            resources.ApplyResources(roomTextBox, "roomTextBox");
            roomTextBox.Name = "roomTextBox";
            roomTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // postalCodeTextBox
            // 
            resources.ApplyResources(postalCodeTextBox, "postalCodeTextBox");
            postalCodeTextBox.Name = "postalCodeTextBox";
            postalCodeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // stateTextBox
            // 
            resources.ApplyResources(stateTextBox, "stateTextBox");
            stateTextBox.Name = "stateTextBox";
            stateTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // cityTextBox
            // 
            resources.ApplyResources(cityTextBox, "cityTextBox");
            cityTextBox.Name = "cityTextBox";
            cityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // address2TextBox
            // 
            resources.ApplyResources(address2TextBox, "address2TextBox");
            address2TextBox.Name = "address2TextBox";
            address2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // address1TextBox
            // 
            resources.ApplyResources(address1TextBox, "address1TextBox");
            address1TextBox.Name = "address1TextBox";
            address1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // roomLabel
            // 
            resources.ApplyResources(roomLabel, "roomLabel");
            roomLabel.Name = "roomLabel";
            // 
            // countryLabel
            // 
            resources.ApplyResources(countryLabel, "countryLabel");
            countryLabel.Name = "countryLabel";
            // 
            // postalCodeLabel
            // 
            resources.ApplyResources(postalCodeLabel, "postalCodeLabel");
            postalCodeLabel.Name = "postalCodeLabel";
            // 
            // stateLabel
            // 
            resources.ApplyResources(stateLabel, "stateLabel");
            stateLabel.Name = "stateLabel";
            // 
            // cityLabel
            // 
            resources.ApplyResources(cityLabel, "cityLabel");
            cityLabel.Name = "cityLabel";
            // 
            // addressLabel
            // 
            resources.ApplyResources(addressLabel, "addressLabel");
            addressLabel.Name = "addressLabel";
            // 
            // countryComboBox
            // 
            countryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            countryComboBox.FormattingEnabled = true;
            resources.ApplyResources(countryComboBox, "countryComboBox");
            countryComboBox.Name = "countryComboBox";
            countryComboBox.Sorted = true;
            // 
            // companyTextBox
            // 
            resources.ApplyResources(companyTextBox, "companyTextBox");
            companyTextBox.Name = "companyTextBox";
            companyTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // companyLabel
            // 
            resources.ApplyResources(companyLabel, "companyLabel");
            companyLabel.Name = "companyLabel";
            // 
            // primaryContactSettingsGroupBox
            // 
            primaryContactSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            primaryContactSettingsGroupBox.Controls.Add(primaryContactSettingsRequiredLabel);
            primaryContactSettingsGroupBox.Controls.Add(primaryEmailAddressTextBox);
            primaryContactSettingsGroupBox.Controls.Add(primaryEmailAddressLabel);
            primaryContactSettingsGroupBox.Controls.Add(primaryPhoneNumberTextBox);
            primaryContactSettingsGroupBox.Controls.Add(primaryPhoneNumberLabel);
            primaryContactSettingsGroupBox.Controls.Add(primaryTitleTextBox);
            primaryContactSettingsGroupBox.Controls.Add(primaryTitleLabel);
            primaryContactSettingsGroupBox.Controls.Add(primaryLastNameTextBox);
            primaryContactSettingsGroupBox.Controls.Add(primaryLastNameLabel);
            primaryContactSettingsGroupBox.Controls.Add(primaryFirstNameTextBox);
            primaryContactSettingsGroupBox.Controls.Add(primaryFirstNameLabel);
            resources.ApplyResources(primaryContactSettingsGroupBox, "primaryContactSettingsGroupBox");
            primaryContactSettingsGroupBox.Name = "primaryContactSettingsGroupBox";
            primaryContactSettingsGroupBox.TabStop = false;
            // 
            // primaryContactSettingsRequiredLabel
            // 
            resources.ApplyResources(primaryContactSettingsRequiredLabel, "primaryContactSettingsRequiredLabel");
            primaryContactSettingsRequiredLabel.Name = "primaryContactSettingsRequiredLabel";
            // 
            // primaryEmailAddressTextBox
            // 
            resources.ApplyResources(primaryEmailAddressTextBox, "primaryEmailAddressTextBox");
            primaryEmailAddressTextBox.Name = "primaryEmailAddressTextBox";
            primaryEmailAddressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // primaryEmailAddressLabel
            // 
            resources.ApplyResources(primaryEmailAddressLabel, "primaryEmailAddressLabel");
            primaryEmailAddressLabel.Name = "primaryEmailAddressLabel";
            // 
            // primaryPhoneNumberTextBox
            // 
            resources.ApplyResources(primaryPhoneNumberTextBox, "primaryPhoneNumberTextBox");
            primaryPhoneNumberTextBox.Name = "primaryPhoneNumberTextBox";
            primaryPhoneNumberTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // primaryPhoneNumberLabel
            // 
            resources.ApplyResources(primaryPhoneNumberLabel, "primaryPhoneNumberLabel");
            primaryPhoneNumberLabel.Name = "primaryPhoneNumberLabel";
            // 
            // primaryTitleTextBox
            // 
            resources.ApplyResources(primaryTitleTextBox, "primaryTitleTextBox");
            primaryTitleTextBox.Name = "primaryTitleTextBox";
            primaryTitleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // primaryTitleLabel
            // 
            resources.ApplyResources(primaryTitleLabel, "primaryTitleLabel");
            primaryTitleLabel.Name = "primaryTitleLabel";
            // 
            // primaryLastNameTextBox
            // 
            resources.ApplyResources(primaryLastNameTextBox, "primaryLastNameTextBox");
            primaryLastNameTextBox.Name = "primaryLastNameTextBox";
            primaryLastNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // primaryLastNameLabel
            // 
            resources.ApplyResources(primaryLastNameLabel, "primaryLastNameLabel");
            primaryLastNameLabel.Name = "primaryLastNameLabel";
            // 
            // primaryFirstNameTextBox
            // 
            resources.ApplyResources(primaryFirstNameTextBox, "primaryFirstNameTextBox");
            primaryFirstNameTextBox.Name = "primaryFirstNameTextBox";
            primaryFirstNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // primaryFirstNameLabel
            // 
            resources.ApplyResources(primaryFirstNameLabel, "primaryFirstNameLabel");
            primaryFirstNameLabel.Name = "primaryFirstNameLabel";
            // 
            // secondaryContactSettingsGroupBox
            // 
            secondaryContactSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            secondaryContactSettingsGroupBox.Controls.Add(secondaryEmailAddressTextBox);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryEmailAddressLabel);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryPhoneNumberTextBox);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryPhoneNumberLabel);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryTitleTextBox);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryTitleLabel);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryLastNameTextBox);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryLastNameLabel);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryFirstNameTextBox);
            secondaryContactSettingsGroupBox.Controls.Add(secondaryFirstNameLabel);
            resources.ApplyResources(secondaryContactSettingsGroupBox, "secondaryContactSettingsGroupBox");
            secondaryContactSettingsGroupBox.Name = "secondaryContactSettingsGroupBox";
            secondaryContactSettingsGroupBox.TabStop = false;
            // 
            // secondaryEmailAddressTextBox
            // 
            resources.ApplyResources(secondaryEmailAddressTextBox, "secondaryEmailAddressTextBox");
            secondaryEmailAddressTextBox.Name = "secondaryEmailAddressTextBox";
            secondaryEmailAddressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // secondaryEmailAddressLabel
            // 
            resources.ApplyResources(secondaryEmailAddressLabel, "secondaryEmailAddressLabel");
            secondaryEmailAddressLabel.Name = "secondaryEmailAddressLabel";
            // 
            // secondaryPhoneNumberTextBox
            // 
            resources.ApplyResources(secondaryPhoneNumberTextBox, "secondaryPhoneNumberTextBox");
            secondaryPhoneNumberTextBox.Name = "secondaryPhoneNumberTextBox";
            secondaryPhoneNumberTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // secondaryPhoneNumberLabel
            // 
            resources.ApplyResources(secondaryPhoneNumberLabel, "secondaryPhoneNumberLabel");
            secondaryPhoneNumberLabel.Name = "secondaryPhoneNumberLabel";
            // 
            // secondaryTitleTextBox
            // 
            resources.ApplyResources(secondaryTitleTextBox, "secondaryTitleTextBox");
            secondaryTitleTextBox.Name = "secondaryTitleTextBox";
            secondaryTitleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // secondaryTitleLabel
            // 
            resources.ApplyResources(secondaryTitleLabel, "secondaryTitleLabel");
            secondaryTitleLabel.Name = "secondaryTitleLabel";
            // 
            // secondaryLastNameTextBox
            // 
            resources.ApplyResources(secondaryLastNameTextBox, "secondaryLastNameTextBox");
            secondaryLastNameTextBox.Name = "secondaryLastNameTextBox";
            secondaryLastNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // secondaryLastNameLabel
            // 
            resources.ApplyResources(secondaryLastNameLabel, "secondaryLastNameLabel");
            secondaryLastNameLabel.Name = "secondaryLastNameLabel";
            // 
            // secondaryFirstNameTextBox
            // 
            resources.ApplyResources(secondaryFirstNameTextBox, "secondaryFirstNameTextBox");
            secondaryFirstNameTextBox.Name = "secondaryFirstNameTextBox";
            secondaryFirstNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // secondaryFirstNameLabel
            // 
            resources.ApplyResources(secondaryFirstNameLabel, "secondaryFirstNameLabel");
            secondaryFirstNameLabel.Name = "secondaryFirstNameLabel";
            // 
            // serviceContactSettingsGroupBox
            // 
            serviceContactSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            serviceContactSettingsGroupBox.Controls.Add(serviceEmailAddressTextBox);
            serviceContactSettingsGroupBox.Controls.Add(serviceEmailAddressLabel);
            serviceContactSettingsGroupBox.Controls.Add(servicePhoneNumberTextBox);
            serviceContactSettingsGroupBox.Controls.Add(servicePhoneNumberLabel);
            serviceContactSettingsGroupBox.Controls.Add(serviceTitleTextBox);
            serviceContactSettingsGroupBox.Controls.Add(serviceTitleLabel);
            serviceContactSettingsGroupBox.Controls.Add(serviceLastNameTextBox);
            serviceContactSettingsGroupBox.Controls.Add(serviceLastNameLabel);
            serviceContactSettingsGroupBox.Controls.Add(serviceFirstNameTextBox);
            serviceContactSettingsGroupBox.Controls.Add(serviceFirstNameLabel);
            resources.ApplyResources(serviceContactSettingsGroupBox, "serviceContactSettingsGroupBox");
            serviceContactSettingsGroupBox.Name = "serviceContactSettingsGroupBox";
            serviceContactSettingsGroupBox.TabStop = false;
            // 
            // serviceEmailAddressTextBox
            // 
            resources.ApplyResources(serviceEmailAddressTextBox, "serviceEmailAddressTextBox");
            serviceEmailAddressTextBox.Name = "serviceEmailAddressTextBox";
            serviceEmailAddressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // serviceEmailAddressLabel
            // 
            resources.ApplyResources(serviceEmailAddressLabel, "serviceEmailAddressLabel");
            serviceEmailAddressLabel.Name = "serviceEmailAddressLabel";
            // 
            // servicePhoneNumberTextBox
            // 
            resources.ApplyResources(servicePhoneNumberTextBox, "servicePhoneNumberTextBox");
            servicePhoneNumberTextBox.Name = "servicePhoneNumberTextBox";
            servicePhoneNumberTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // servicePhoneNumberLabel
            // 
            resources.ApplyResources(servicePhoneNumberLabel, "servicePhoneNumberLabel");
            servicePhoneNumberLabel.Name = "servicePhoneNumberLabel";
            // 
            // serviceTitleTextBox
            // 
            resources.ApplyResources(serviceTitleTextBox, "serviceTitleTextBox");
            serviceTitleTextBox.Name = "serviceTitleTextBox";
            serviceTitleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // serviceTitleLabel
            // 
            resources.ApplyResources(serviceTitleLabel, "serviceTitleLabel");
            serviceTitleLabel.Name = "serviceTitleLabel";
            // 
            // serviceLastNameTextBox
            // 
            resources.ApplyResources(serviceLastNameTextBox, "serviceLastNameTextBox");
            serviceLastNameTextBox.Name = "serviceLastNameTextBox";
            serviceLastNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // serviceLastNameLabel
            // 
            resources.ApplyResources(serviceLastNameLabel, "serviceLastNameLabel");
            serviceLastNameLabel.Name = "serviceLastNameLabel";
            // 
            // serviceFirstNameTextBox
            // 
            resources.ApplyResources(serviceFirstNameTextBox, "serviceFirstNameTextBox");
            serviceFirstNameTextBox.Name = "serviceFirstNameTextBox";
            serviceFirstNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // serviceFirstNameLabel
            // 
            resources.ApplyResources(serviceFirstNameLabel, "serviceFirstNameLabel");
            serviceFirstNameLabel.Name = "serviceFirstNameLabel";
            // 
            // connectionSettingsGroupBox
            // 
            connectionSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            connectionSettingsGroupBox.Controls.Add(automaticallyEndIAssistSessionsCheckBox);
            connectionSettingsGroupBox.Controls.Add(automaticallyEndIAssistSessionsComboBox);
            connectionSettingsGroupBox.Controls.Add(passwordTextBox);
            connectionSettingsGroupBox.Controls.Add(passwordLabel);
            connectionSettingsGroupBox.Controls.Add(usernameTextBox);
            connectionSettingsGroupBox.Controls.Add(usernameLabel);
            connectionSettingsGroupBox.Controls.Add(portTextBox);
            connectionSettingsGroupBox.Controls.Add(portLabel);
            connectionSettingsGroupBox.Controls.Add(ipAddressTextBox);
            connectionSettingsGroupBox.Controls.Add(ipAddressLabel);
            connectionSettingsGroupBox.Controls.Add(useProxyServerCheckBox);
            resources.ApplyResources(connectionSettingsGroupBox, "connectionSettingsGroupBox");
            connectionSettingsGroupBox.Name = "connectionSettingsGroupBox";
            connectionSettingsGroupBox.TabStop = false;
            // 
            // automaticallyEndIAssistSessionsCheckBox
            // 
            automaticallyEndIAssistSessionsCheckBox.Checked = true;
            automaticallyEndIAssistSessionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(automaticallyEndIAssistSessionsCheckBox, "automaticallyEndIAssistSessionsCheckBox");
            automaticallyEndIAssistSessionsCheckBox.Name = "automaticallyEndIAssistSessionsCheckBox";
            automaticallyEndIAssistSessionsCheckBox.UseVisualStyleBackColor = true;
            automaticallyEndIAssistSessionsCheckBox.CheckedChanged += new System.EventHandler(automaticallyEndIAssistSessionsCheckBox_CheckedChanged);
            // 
            // automaticallyEndIAssistSessionsComboBox
            // 
            automaticallyEndIAssistSessionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            automaticallyEndIAssistSessionsComboBox.FormattingEnabled = true;
            resources.ApplyResources(automaticallyEndIAssistSessionsComboBox, "automaticallyEndIAssistSessionsComboBox");
            automaticallyEndIAssistSessionsComboBox.Name = "automaticallyEndIAssistSessionsComboBox";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(passwordTextBox, "passwordTextBox");
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // passwordLabel
            // 
            resources.ApplyResources(passwordLabel, "passwordLabel");
            passwordLabel.Name = "passwordLabel";
            // 
            // usernameTextBox
            // 
            resources.ApplyResources(usernameTextBox, "usernameTextBox");
            usernameTextBox.Name = "usernameTextBox";
            usernameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // usernameLabel
            // 
            resources.ApplyResources(usernameLabel, "usernameLabel");
            usernameLabel.Name = "usernameLabel";
            // 
            // portTextBox
            // 
            resources.ApplyResources(portTextBox, "portTextBox");
            portTextBox.Name = "portTextBox";
            portTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // portLabel
            // 
            resources.ApplyResources(portLabel, "portLabel");
            portLabel.Name = "portLabel";
            // 
            // ipAddressTextBox
            // 
            resources.ApplyResources(ipAddressTextBox, "ipAddressTextBox");
            ipAddressTextBox.Name = "ipAddressTextBox";
            ipAddressTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // ipAddressLabel
            // 
            resources.ApplyResources(ipAddressLabel, "ipAddressLabel");
            ipAddressLabel.Name = "ipAddressLabel";
            // 
            // useProxyServerCheckBox
            // 
            resources.ApplyResources(useProxyServerCheckBox, "useProxyServerCheckBox");
            useProxyServerCheckBox.Name = "useProxyServerCheckBox";
            useProxyServerCheckBox.UseVisualStyleBackColor = true;
            useProxyServerCheckBox.CheckedChanged += new System.EventHandler(useProxyServerCheckBox_CheckedChanged);
            // 
            // miscellaneousSettingsGroupBox
            // 
            miscellaneousSettingsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            miscellaneousSettingsGroupBox.Controls.Add(notesTextBox);
            miscellaneousSettingsGroupBox.Controls.Add(notesLabel);
            resources.ApplyResources(miscellaneousSettingsGroupBox, "miscellaneousSettingsGroupBox");
            miscellaneousSettingsGroupBox.Name = "miscellaneousSettingsGroupBox";
            miscellaneousSettingsGroupBox.TabStop = false;
            // 
            // notesTextBox
            // 
            resources.ApplyResources(notesTextBox, "notesTextBox");
            notesTextBox.Name = "notesTextBox";
            notesTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
            // 
            // notesLabel
            // 
            resources.ApplyResources(notesLabel, "notesLabel");
            notesLabel.Name = "notesLabel";
            // 
            // miscellaneousSettingsRadioButton
            // 
            resources.ApplyResources(miscellaneousSettingsRadioButton, "miscellaneousSettingsRadioButton");
            miscellaneousSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            miscellaneousSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            miscellaneousSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            miscellaneousSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            miscellaneousSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            miscellaneousSettingsRadioButton.Name = "miscellaneousSettingsRadioButton";
            miscellaneousSettingsRadioButton.UseVisualStyleBackColor = false;
            miscellaneousSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // connectionSettingsRadioButton
            // 
            resources.ApplyResources(connectionSettingsRadioButton, "connectionSettingsRadioButton");
            connectionSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            connectionSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            connectionSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            connectionSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            connectionSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            connectionSettingsRadioButton.Name = "connectionSettingsRadioButton";
            connectionSettingsRadioButton.UseVisualStyleBackColor = false;
            connectionSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // serviceContactSettingsRadioButton
            // 
            resources.ApplyResources(serviceContactSettingsRadioButton, "serviceContactSettingsRadioButton");
            serviceContactSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            serviceContactSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            serviceContactSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            serviceContactSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            serviceContactSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            serviceContactSettingsRadioButton.Name = "serviceContactSettingsRadioButton";
            serviceContactSettingsRadioButton.UseVisualStyleBackColor = false;
            serviceContactSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // locationSettingsRadioButton
            // 
            resources.ApplyResources(locationSettingsRadioButton, "locationSettingsRadioButton");
            locationSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            locationSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            locationSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            locationSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            locationSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            locationSettingsRadioButton.Name = "locationSettingsRadioButton";
            locationSettingsRadioButton.UseVisualStyleBackColor = false;
            locationSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // secondaryContactSettingsRadioButton
            // 
            resources.ApplyResources(secondaryContactSettingsRadioButton, "secondaryContactSettingsRadioButton");
            secondaryContactSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            secondaryContactSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            secondaryContactSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            secondaryContactSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            secondaryContactSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            secondaryContactSettingsRadioButton.Name = "secondaryContactSettingsRadioButton";
            secondaryContactSettingsRadioButton.UseVisualStyleBackColor = false;
            secondaryContactSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // primaryContactSettingsRadioButton
            // 
            resources.ApplyResources(primaryContactSettingsRadioButton, "primaryContactSettingsRadioButton");
            primaryContactSettingsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            primaryContactSettingsRadioButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            primaryContactSettingsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            primaryContactSettingsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            primaryContactSettingsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(230)))), ((int)(((byte)(231)))));
            primaryContactSettingsRadioButton.Name = "primaryContactSettingsRadioButton";
            primaryContactSettingsRadioButton.UseVisualStyleBackColor = false;
            primaryContactSettingsRadioButton.CheckedChanged += new System.EventHandler(SettingsRadioButton_CheckedChanged);
            // 
            // settingsTabHelpButton
            // 
            resources.ApplyResources(settingsTabHelpButton, "settingsTabHelpButton");
            settingsTabHelpButton.Name = "settingsTabHelpButton";
            settingsTabHelpButton.UseVisualStyleBackColor = true;
            settingsTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // saveButton
            // 
            resources.ApplyResources(saveButton, "saveButton");
            saveButton.Name = "saveButton";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new System.EventHandler(saveButton_Click);
            // 
            // logTabPage
            // 
            resources.ApplyResources(logTabPage, "logTabPage");
            ((System.Windows.Forms.Control)(logTabPage)).Controls.Add(logTabHelpButton);
            ((System.Windows.Forms.Control)(logTabPage)).Controls.Add(exportButton);
            ((System.Windows.Forms.Control)(logTabPage)).Controls.Add(printButton);
            ((System.Windows.Forms.Control)(logTabPage)).Controls.Add(logListView);
            logTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            logTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            logTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(logTabPage)).Name = "logTabPage";
            logTabPage.SelectBackColor = System.Drawing.Color.Empty;
            logTabPage.Selected = false;
            logTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            logTabPage.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // logTabHelpButton
            // 
            resources.ApplyResources(logTabHelpButton, "logTabHelpButton");
            logTabHelpButton.Name = "logTabHelpButton";
            logTabHelpButton.UseVisualStyleBackColor = true;
            logTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // exportButton
            // 
            resources.ApplyResources(exportButton, "exportButton");
            exportButton.Name = "exportButton";
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += new System.EventHandler(exportButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(printButton, "printButton");
            printButton.Name = "printButton";
            printButton.UseVisualStyleBackColor = true;
            printButton.Click += new System.EventHandler(printButton_Click);
            // 
            // logListView
            // 
            logListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { dateTimeColumnHeader, eventColumnHeader });
            logListView.FullRowSelect = true;
            logListView.GridLines = true;
            logListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(logListView, "logListView");
            logListView.MultiSelect = false;
            logListView.Name = "logListView";
            logListView.UseCompatibleStateImageBehavior = false;
            logListView.View = System.Windows.Forms.View.Details;
            // 
            // dateTimeColumnHeader
            // 
            resources.ApplyResources(dateTimeColumnHeader, "dateTimeColumnHeader");
            // 
            // eventColumnHeader
            // 
            resources.ApplyResources(eventColumnHeader, "eventColumnHeader");
            // 
            // aboutTabPage
            // 
            resources.ApplyResources(aboutTabPage, "aboutTabPage");
            ((System.Windows.Forms.Control)(aboutTabPage)).Controls.Add(logoPictureBox);
            ((System.Windows.Forms.Control)(aboutTabPage)).Controls.Add(aboutTabHelpButton);
            ((System.Windows.Forms.Control)(aboutTabPage)).Controls.Add(copyrightLabel);
            ((System.Windows.Forms.Control)(aboutTabPage)).Controls.Add(versionLabel);
            ((System.Windows.Forms.Control)(aboutTabPage)).Controls.Add(idLabel);
            aboutTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            aboutTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            aboutTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(aboutTabPage)).Name = "aboutTabPage";
            aboutTabPage.SelectBackColor = System.Drawing.Color.Empty;
            aboutTabPage.Selected = false;
            aboutTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            aboutTabPage.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(logoPictureBox, "logoPictureBox");
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.TabStop = false;
            // 
            // aboutTabHelpButton
            // 
            resources.ApplyResources(aboutTabHelpButton, "aboutTabHelpButton");
            aboutTabHelpButton.Name = "aboutTabHelpButton";
            aboutTabHelpButton.UseVisualStyleBackColor = true;
            aboutTabHelpButton.Click += new System.EventHandler(HelpButton_Click);
            // 
            // copyrightLabel
            // 
            copyrightLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(copyrightLabel, "copyrightLabel");
            copyrightLabel.Name = "copyrightLabel";
            // 
            // versionLabel
            // 
            versionLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(versionLabel, "versionLabel");
            versionLabel.Name = "versionLabel";
            // 
            // idLabel
            // 
            idLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(idLabel, "idLabel");
            idLabel.Name = "idLabel";
            // 
            // companyErrorProvider
            // 
            companyErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            companyErrorProvider.ContainerControl = this;
            // 
            // address1ErrorProvider
            // 
            address1ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            address1ErrorProvider.ContainerControl = this;
            // 
            // address2ErrorProvider
            // 
            address2ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            address2ErrorProvider.ContainerControl = this;
            // 
            // cityErrorProvider
            // 
            cityErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            cityErrorProvider.ContainerControl = this;
            // 
            // stateErrorProvider
            // 
            stateErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            stateErrorProvider.ContainerControl = this;
            // 
            // postalCodeErrorProvider
            // 
            postalCodeErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            postalCodeErrorProvider.ContainerControl = this;
            // 
            // countryErrorProvider
            // 
            countryErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            countryErrorProvider.ContainerControl = this;
            // 
            // roomErrorProvider
            // 
            roomErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            roomErrorProvider.ContainerControl = this;
            // 
            // primaryFirstNameErrorProvider
            // 
            primaryFirstNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            primaryFirstNameErrorProvider.ContainerControl = this;
            // 
            // primaryTitleErrorProvider
            // 
            primaryTitleErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            primaryTitleErrorProvider.ContainerControl = this;
            // 
            // primaryPhoneNumberErrorProvider
            // 
            primaryPhoneNumberErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            primaryPhoneNumberErrorProvider.ContainerControl = this;
            // 
            // primaryEmailAddressErrorProvider
            // 
            primaryEmailAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            primaryEmailAddressErrorProvider.ContainerControl = this;
            // 
            // secondaryFirstNameErrorProvider
            // 
            secondaryFirstNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            secondaryFirstNameErrorProvider.ContainerControl = this;
            // 
            // secondaryTitleErrorProvider
            // 
            secondaryTitleErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            secondaryTitleErrorProvider.ContainerControl = this;
            // 
            // secondaryPhoneNumberErrorProvider
            // 
            secondaryPhoneNumberErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            secondaryPhoneNumberErrorProvider.ContainerControl = this;
            // 
            // secondaryEmailAddressErrorProvider
            // 
            secondaryEmailAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            secondaryEmailAddressErrorProvider.ContainerControl = this;
            // 
            // serviceFirstNameErrorProvider
            // 
            serviceFirstNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            serviceFirstNameErrorProvider.ContainerControl = this;
            // 
            // serviceTitleErrorProvider
            // 
            serviceTitleErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            serviceTitleErrorProvider.ContainerControl = this;
            // 
            // servicePhoneNumberErrorProvider
            // 
            servicePhoneNumberErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            servicePhoneNumberErrorProvider.ContainerControl = this;
            // 
            // serviceEmailAddressErrorProvider
            // 
            serviceEmailAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            serviceEmailAddressErrorProvider.ContainerControl = this;
            // 
            // notifyIcon
            // 
            notifyIcon.ContextMenuStrip = notifyIconContextMenuStrip;
            resources.ApplyResources(notifyIcon, "notifyIcon");
            notifyIcon.DoubleClick += new System.EventHandler(notifyIcon_DoubleClick);
            // 
            // notifyIconContextMenuStrip
            // 
            notifyIconContextMenuStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(246)))), ((int)(((byte)(251)))));
            notifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { openToolStripMenuItem, toolStripSeparator1, enableDisableToolStripMenuItem, iHelpToolStripMenuItem, iAssistToolStripMenuItem, toolStripSeparator2, settingsToolStripMenuItem, exitToolStripMenuItem });
            notifyIconContextMenuStrip.Name = "notifyIconContextMenuStrip";
            notifyIconContextMenuStrip.ShowImageMargin = false;
            notifyIconContextMenuStrip.ShowItemToolTips = false;
            resources.ApplyResources(notifyIconContextMenuStrip, "notifyIconContextMenuStrip");
            notifyIconContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(notifyIconContextMenuStrip_Opening);
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(openToolStripMenuItem, "openToolStripMenuItem");
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Click += new System.EventHandler(openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // enableDisableToolStripMenuItem
            // 
            enableDisableToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            enableDisableToolStripMenuItem.Name = "enableDisableToolStripMenuItem";
            resources.ApplyResources(enableDisableToolStripMenuItem, "enableDisableToolStripMenuItem");
            enableDisableToolStripMenuItem.Click += new System.EventHandler(enableDisableToolStripMenuItem_Click);
            // 
            // iHelpToolStripMenuItem
            // 
            iHelpToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            iHelpToolStripMenuItem.Name = "iHelpToolStripMenuItem";
            resources.ApplyResources(iHelpToolStripMenuItem, "iHelpToolStripMenuItem");
            iHelpToolStripMenuItem.Click += new System.EventHandler(iHelpToolStripMenuItem_Click);
            // 
            // iAssistToolStripMenuItem
            // 
            iAssistToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            iAssistToolStripMenuItem.Name = "iAssistToolStripMenuItem";
            resources.ApplyResources(iAssistToolStripMenuItem, "iAssistToolStripMenuItem");
            iAssistToolStripMenuItem.Click += new System.EventHandler(iAssistToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            settingsToolStripMenuItem.Click += new System.EventHandler(settingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(exitToolStripMenuItem, "exitToolStripMenuItem");
            exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
            // 
            // primaryLastNameErrorProvider
            // 
            primaryLastNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            primaryLastNameErrorProvider.ContainerControl = this;
            // 
            // secondaryLastNameErrorProvider
            // 
            secondaryLastNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            secondaryLastNameErrorProvider.ContainerControl = this;
            // 
            // serviceLastNameErrorProvider
            // 
            serviceLastNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            serviceLastNameErrorProvider.ContainerControl = this;
            // 
            // ipAddressErrorProvider
            // 
            ipAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            ipAddressErrorProvider.ContainerControl = this;
            // 
            // portErrorProvider
            // 
            portErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            portErrorProvider.ContainerControl = this;
            // 
            // descriptionErrorProvider
            // 
            descriptionErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            descriptionErrorProvider.ContainerControl = this;
            // 
            // includeFileErrorProvider
            // 
            includeFileErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            includeFileErrorProvider.ContainerControl = this;
            // 
            // firstNameErrorProvider
            // 
            firstNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            firstNameErrorProvider.ContainerControl = this;
            // 
            // lastNameErrorProvider
            // 
            lastNameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            lastNameErrorProvider.ContainerControl = this;
            // 
            // titleErrorProvider
            // 
            titleErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            titleErrorProvider.ContainerControl = this;
            // 
            // phoneNumberErrorProvider
            // 
            phoneNumberErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            phoneNumberErrorProvider.ContainerControl = this;
            // 
            // emailAddressErrorProvider
            // 
            emailAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            emailAddressErrorProvider.ContainerControl = this;
            // 
            // usernameErrorProvider
            // 
            usernameErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            usernameErrorProvider.ContainerControl = this;
            // 
            // passwordErrorProvider
            // 
            passwordErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            passwordErrorProvider.ContainerControl = this;
            // 
            // notesErrorProvider
            // 
            notesErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            notesErrorProvider.ContainerControl = this;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            Controls.Add(mainTabControl);
            Controls.Add(bannerPictureBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "MainForm";
            Load += new System.EventHandler(MainForm_Load);
            Shown += new System.EventHandler(MainForm_Shown);
            Activated += new System.EventHandler(MainForm_Activated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            Resize += new System.EventHandler(MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(bannerPictureBox)).EndInit();
            mainTabControl.ResumeLayout(false);
            ((System.Windows.Forms.Control)(statusTabPage)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(statusPictureBox)).EndInit();
            ((System.Windows.Forms.Control)(iHelpTabPage)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(iHelpTabPage)).PerformLayout();
            dataToIncludeGroupBox.ResumeLayout(false);
            dataToIncludeGroupBox.PerformLayout();
            personToContactGroupBox.ResumeLayout(false);
            personToContactGroupBox.PerformLayout();
            ((System.Windows.Forms.Control)(iAssistTabPage)).ResumeLayout(false);
            sessionGroupBox.ResumeLayout(false);
            ((System.Windows.Forms.Control)(settingsTabPage)).ResumeLayout(false);
            locationSettingsGroupBox.ResumeLayout(false);
            locationSettingsGroupBox.PerformLayout();
            primaryContactSettingsGroupBox.ResumeLayout(false);
            primaryContactSettingsGroupBox.PerformLayout();
            secondaryContactSettingsGroupBox.ResumeLayout(false);
            secondaryContactSettingsGroupBox.PerformLayout();
            serviceContactSettingsGroupBox.ResumeLayout(false);
            serviceContactSettingsGroupBox.PerformLayout();
            connectionSettingsGroupBox.ResumeLayout(false);
            connectionSettingsGroupBox.PerformLayout();
            miscellaneousSettingsGroupBox.ResumeLayout(false);
            miscellaneousSettingsGroupBox.PerformLayout();
            ((System.Windows.Forms.Control)(logTabPage)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(aboutTabPage)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(companyErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(address1ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(address2ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cityErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stateErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(postalCodeErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(countryErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(roomErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(primaryFirstNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(primaryTitleErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(primaryPhoneNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(primaryEmailAddressErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryFirstNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTitleErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryPhoneNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryEmailAddressErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serviceFirstNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serviceTitleErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(servicePhoneNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serviceEmailAddressErrorProvider)).EndInit();
            notifyIconContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(primaryLastNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryLastNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serviceLastNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ipAddressErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(portErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(descriptionErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(includeFileErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(firstNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lastNameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(titleErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(phoneNumberErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emailAddressErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usernameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(passwordErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(notesErrorProvider)).EndInit();
            base.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox bannerPictureBox;
        private Crownwood.DotNetMagic.Controls.TabControl mainTabControl;
        private Crownwood.DotNetMagic.Controls.TabPage statusTabPage;
        private System.Windows.Forms.Button monitoringButton;
        private System.Windows.Forms.Label monitoredInstrumentsLabel;
        private System.Windows.Forms.ListView monitoredInstrumentsListView;
        private System.Windows.Forms.ColumnHeader typeColumnHeader;
        private System.Windows.Forms.ColumnHeader serialNumberColumnHeader;
        private System.Windows.Forms.ColumnHeader systemColumnHeader;
        private System.Windows.Forms.Button statusTabHelpButton;
        private System.Windows.Forms.Label statusExplanationLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.PictureBox statusPictureBox;
        private System.Windows.Forms.Label statusBackgroundLabel;
        private Crownwood.DotNetMagic.Controls.TabPage iHelpTabPage;
        private System.Windows.Forms.Label saveIHelpDataExplanationLabel;
        private System.Windows.Forms.Label submitIHelpRequestExplanationLabel;
        private System.Windows.Forms.Button saveIHelpDataButton;
        private System.Windows.Forms.Button submitIHelpRequestButton;
        private System.Windows.Forms.Button iHelpTabHelpButton;
        private MainForm.CustomGroupBox dataToIncludeGroupBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox includeFileTextBox;
        private System.Windows.Forms.CheckBox includeFileCheckBox;
        private System.Windows.Forms.CheckBox includeMethodCheckBox;
        private System.Windows.Forms.CheckBox includeComputerCheckBox;
        private System.Windows.Forms.CheckBox includeInstrumentCheckBox;
        private MainForm.CustomGroupBox personToContactGroupBox;
        private System.Windows.Forms.RadioButton otherContactRadioButton;
        private System.Windows.Forms.RadioButton serviceContactRadioButton;
        private System.Windows.Forms.RadioButton secondaryContactRadioButton;
        private System.Windows.Forms.TextBox emailAddressTextBox;
        private System.Windows.Forms.Label emailAddressLabel;
        private System.Windows.Forms.TextBox phoneNumberTextBox;
        private System.Windows.Forms.Label phoneNumberLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.Label lastNameLabel;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.RadioButton primaryContactRadioButton;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private Crownwood.DotNetMagic.Controls.TabPage iAssistTabPage;
        private System.Windows.Forms.Label iAssistExplanationLabel;
        private MainForm.CustomGroupBox sessionGroupBox;
        private System.Windows.Forms.Label sessionDurationValueLabel;
        private System.Windows.Forms.Label sessionStartValueLabel;
        private System.Windows.Forms.Label sessionPasswordValueLabel;
        private System.Windows.Forms.Label sessionPasswordLabel;
        private System.Windows.Forms.Label sessionDurationLabel;
        private System.Windows.Forms.Label sessionStartLabel;
        private System.Windows.Forms.Button iAssistButton;
        private System.Windows.Forms.Button iAssistTabHelpButton;
        private System.Windows.Forms.Label iAssistBackgroundLabel;
        private Crownwood.DotNetMagic.Controls.TabPage settingsTabPage;
        private MainForm.CustomGroupBox locationSettingsGroupBox;
        private System.Windows.Forms.Label locationSettingsRequiredLabel;
        private System.Windows.Forms.TextBox roomTextBox;
        private System.Windows.Forms.TextBox postalCodeTextBox;
        private System.Windows.Forms.TextBox stateTextBox;
        private System.Windows.Forms.TextBox cityTextBox;
        private System.Windows.Forms.TextBox address2TextBox;
        private System.Windows.Forms.TextBox address1TextBox;
        private System.Windows.Forms.Label roomLabel;
        private System.Windows.Forms.Label countryLabel;
        private System.Windows.Forms.Label postalCodeLabel;
        private System.Windows.Forms.Label stateLabel;
        private System.Windows.Forms.Label cityLabel;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.ComboBox countryComboBox;
        private System.Windows.Forms.TextBox companyTextBox;
        private System.Windows.Forms.Label companyLabel;
        private MainForm.CustomGroupBox primaryContactSettingsGroupBox;
        private System.Windows.Forms.Label primaryContactSettingsRequiredLabel;
        private System.Windows.Forms.TextBox primaryEmailAddressTextBox;
        private System.Windows.Forms.Label primaryEmailAddressLabel;
        private System.Windows.Forms.TextBox primaryPhoneNumberTextBox;
        private System.Windows.Forms.Label primaryPhoneNumberLabel;
        private System.Windows.Forms.TextBox primaryTitleTextBox;
        private System.Windows.Forms.Label primaryTitleLabel;
        private System.Windows.Forms.TextBox primaryLastNameTextBox;
        private System.Windows.Forms.Label primaryLastNameLabel;
        private System.Windows.Forms.TextBox primaryFirstNameTextBox;
        private System.Windows.Forms.Label primaryFirstNameLabel;
        private MainForm.CustomGroupBox secondaryContactSettingsGroupBox;
        private System.Windows.Forms.TextBox secondaryEmailAddressTextBox;
        private System.Windows.Forms.Label secondaryEmailAddressLabel;
        private System.Windows.Forms.TextBox secondaryPhoneNumberTextBox;
        private System.Windows.Forms.Label secondaryPhoneNumberLabel;
        private System.Windows.Forms.TextBox secondaryTitleTextBox;
        private System.Windows.Forms.Label secondaryTitleLabel;
        private System.Windows.Forms.TextBox secondaryLastNameTextBox;
        private System.Windows.Forms.Label secondaryLastNameLabel;
        private System.Windows.Forms.TextBox secondaryFirstNameTextBox;
        private System.Windows.Forms.Label secondaryFirstNameLabel;
        private MainForm.CustomGroupBox serviceContactSettingsGroupBox;
        private System.Windows.Forms.TextBox serviceEmailAddressTextBox;
        private System.Windows.Forms.Label serviceEmailAddressLabel;
        private System.Windows.Forms.TextBox servicePhoneNumberTextBox;
        private System.Windows.Forms.Label servicePhoneNumberLabel;
        private System.Windows.Forms.TextBox serviceTitleTextBox;
        private System.Windows.Forms.Label serviceTitleLabel;
        private System.Windows.Forms.TextBox serviceLastNameTextBox;
        private System.Windows.Forms.Label serviceLastNameLabel;
        private System.Windows.Forms.TextBox serviceFirstNameTextBox;
        private System.Windows.Forms.Label serviceFirstNameLabel;
        private MainForm.CustomGroupBox connectionSettingsGroupBox;
        private System.Windows.Forms.CheckBox automaticallyEndIAssistSessionsCheckBox;
        private System.Windows.Forms.ComboBox automaticallyEndIAssistSessionsComboBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.TextBox ipAddressTextBox;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.CheckBox useProxyServerCheckBox;
        private MainForm.CustomGroupBox miscellaneousSettingsGroupBox;
        private System.Windows.Forms.TextBox notesTextBox;
        private System.Windows.Forms.Label notesLabel;
        private System.Windows.Forms.RadioButton miscellaneousSettingsRadioButton;
        private System.Windows.Forms.RadioButton connectionSettingsRadioButton;
        private System.Windows.Forms.RadioButton serviceContactSettingsRadioButton;
        private System.Windows.Forms.RadioButton locationSettingsRadioButton;
        private System.Windows.Forms.RadioButton secondaryContactSettingsRadioButton;
        private System.Windows.Forms.RadioButton primaryContactSettingsRadioButton;
        private System.Windows.Forms.Button settingsTabHelpButton;
        private System.Windows.Forms.Button saveButton;
        private Crownwood.DotNetMagic.Controls.TabPage logTabPage;
        private System.Windows.Forms.Button logTabHelpButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.ListView logListView;
        private System.Windows.Forms.ColumnHeader dateTimeColumnHeader;
        private System.Windows.Forms.ColumnHeader eventColumnHeader;
        private Crownwood.DotNetMagic.Controls.TabPage aboutTabPage;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Button aboutTabHelpButton;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label idLabel;
        private System.Windows.Forms.ErrorProvider companyErrorProvider;
        private System.Windows.Forms.ErrorProvider address1ErrorProvider;
        private System.Windows.Forms.ErrorProvider address2ErrorProvider;
        private System.Windows.Forms.ErrorProvider cityErrorProvider;
        private System.Windows.Forms.ErrorProvider stateErrorProvider;
        private System.Windows.Forms.ErrorProvider postalCodeErrorProvider;
        private System.Windows.Forms.ErrorProvider countryErrorProvider;
        private System.Windows.Forms.ErrorProvider roomErrorProvider;
        private System.Windows.Forms.ErrorProvider primaryFirstNameErrorProvider;
        private System.Windows.Forms.ErrorProvider primaryTitleErrorProvider;
        private System.Windows.Forms.ErrorProvider primaryPhoneNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider primaryEmailAddressErrorProvider;
        private System.Windows.Forms.ErrorProvider secondaryFirstNameErrorProvider;
        private System.Windows.Forms.ErrorProvider secondaryTitleErrorProvider;
        private System.Windows.Forms.ErrorProvider secondaryPhoneNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider secondaryEmailAddressErrorProvider;
        private System.Windows.Forms.ErrorProvider serviceFirstNameErrorProvider;
        private System.Windows.Forms.ErrorProvider serviceTitleErrorProvider;
        private System.Windows.Forms.ErrorProvider servicePhoneNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider serviceEmailAddressErrorProvider;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip notifyIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem enableDisableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iAssistToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ErrorProvider primaryLastNameErrorProvider;
        private System.Windows.Forms.ErrorProvider secondaryLastNameErrorProvider;
        private System.Windows.Forms.ErrorProvider serviceLastNameErrorProvider;
        private System.Windows.Forms.ErrorProvider ipAddressErrorProvider;
        private System.Windows.Forms.ErrorProvider portErrorProvider;
        private System.Windows.Forms.ErrorProvider descriptionErrorProvider;
        private System.Windows.Forms.ErrorProvider includeFileErrorProvider;
        private System.Windows.Forms.ErrorProvider firstNameErrorProvider;
        private System.Windows.Forms.ErrorProvider lastNameErrorProvider;
        private System.Windows.Forms.ErrorProvider titleErrorProvider;
        private System.Windows.Forms.ErrorProvider phoneNumberErrorProvider;
        private System.Windows.Forms.ErrorProvider emailAddressErrorProvider;
        private System.Windows.Forms.ErrorProvider usernameErrorProvider;
        private System.Windows.Forms.ErrorProvider passwordErrorProvider;
        private System.Windows.Forms.ErrorProvider notesErrorProvider;
    }
}

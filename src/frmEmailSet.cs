/*
 * Lets the user edit two groups of settings that live both in the database and in static fields of
 * Class1: the auto-upload and clock-sync flags on the first tab, and the mail parameters and
 * receiver list on the second. Load applies the Language texts, copies the Class1 values into the
 * controls, and only then raises RBTrue and firstOpen. Those two flags make the event handlers
 * react to later user edits and not to Load's own setup. Each save path builds SQL text, writes it
 * through Class1.UpDateCS or Class1.WriteDT, and copies values back into Class1 only if the write
 * succeeds. The receiver handlers keep Class1.EAlist in step with clstReceive, index for index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RC_4H
{
    public partial class frmEmailSet : Form
    {
        /// <summary>
        /// False until Load has set the date and time radio buttons; the four radio handlers test
        /// it, so the checks Load makes itself do not move focus into the text boxes.
        /// </summary>
        private bool RBTrue;
        /// <summary>
        /// Set true at the end of Load's receiver setup and false in FormClosed;
        /// clstReceive_ItemCheck writes to ReceiveT and EAlist only while it is true.
        /// </summary>
        public bool firstOpen;
        /// <summary>
        /// Holds "0" or "1". Load sets chkUpload.Checked from Class1.autoupload, and when that
        /// value is true the change handler sets this to "1", so it matches the stored value before
        /// any user edit.
        /// </summary>
        private string upCheckV = "0";//自动上传记录数据变量
        /// <summary>
        /// Follows chkClock in the same way. Load sets the check state from Class1.synchronous, and
        /// button1_Click writes this value unquoted into cs_data.
        /// </summary>
        private string clockChenckV = "0";//自动同步时钟变量
        private System.Globalization.DateTimeFormatInfo dtfi = System.Globalization.DateTimeFormatInfo.InvariantInfo;

        private void frmEmailSet_Load(object sender, EventArgs e)
        {
            Text = Language.LNG_SystemEmailSet;
            // These two items become indices 0 and 1. Both SetItemChecked calls below and item[0]
            // and item[1] in btnok_Click depend on that order, so the items must be added before
            // the checks are restored.
            clstTopic.Items.Add(Language.LNG_Time);
            clstTopic.Items.Add(Language.LNG_UserInformation);
            TabPage1.Text = Language.LNG_SystemSet;
            TabPage2.Text = Language.LNG_EmailParameterSet;
            chkClock.Text = Language.LNG_SelfSynchronizingClock;
            chkUpload.Text = Language.LNG_AutoSet;
            grpDate.Text = Language.LNG_DateFormat;
            grpTime.Text = Language.LNG_TimeFormat;
            rbtnDDefault.Text = Language.LNG_Default;
            rbtnDDefine.Text = Language.LNG_Define;
            rbtnTDefault.Text = Language.LNG_Default;
            rbtnTDefine.Text = Language.LNG_Define;
            lblSendEmail.Text = Language.LNG_SendEmail;
            lblPassword.Text = Language.LNG_Password;
            lblREnter.Text = Language.LNG_ReEnter;
            grpTopic.Text = Language.LNG_Topic;
            grpAttachment.Text = Language.LNG_Attachment;
            grpReceive.Text = Language.LNG_ReceiverAddress;
            btnAdd.Text = Language.LNG_ADD;
            btnDelete.Text = Language.LNG_Delete;
            btnok.Text = Language.LNG_SaveE;
            btnSave.Text = Language.LNG_Save;
            btntest.Text = Language.LNG_Test;
            TextBox6.Text = Language.LNG_SMTP;
            Label2.Text = Language.LNG_Define;
            Label5.Text = Language.LNG_Select;
            //读取相关参数
            chkUpload.Checked = Class1.autoupload;//自动上传参数
            txtSmtp.Text = Class1.EP.smtp.Trim();
            txtEmail.Text = Class1.EP.sende.Trim();
            txtPassword.Text = Class1.EP.pwd.Trim();
            txtTopic.Text = Class1.EP.topic.Trim();
            clstTopic.SetItemChecked(0, Class1.EP.chk1);
            clstTopic.SetItemChecked(1, Class1.EP.chk2);
            // The four designer items WORD, EXCEL, PDF and TEXT map in order to chk3 through chk6.
            clstAttachment.SetItemChecked(0, Class1.EP.chk3);
            clstAttachment.SetItemChecked(1, Class1.EP.chk4);
            clstAttachment.SetItemChecked(2, Class1.EP.chk5);
            clstAttachment.SetItemChecked(3, Class1.EP.chk6);
            // Each EAlist entry becomes one item in the same position. ItemCheck and
            // btnDelete_Click use a clstReceive index directly as an EAlist index.
            foreach (Class1.EmailAdd EAlistitem in Class1.EAlist)
                clstReceive.Items.Add(EAlistitem.email, EAlistitem.chk);//添加收件地址

            firstOpen = true;
            // Only the exact string "yyyy-MM-dd" counts as the default. Any other value, such as
            // "dd/MM/yyyy", selects the custom button and is shown in txtDDdfine. The time block
            // below follows the same rule with "HH:mm:ss".
            if (Class1.datetype == "yyyy-MM-dd")
            {
                rbtnDDefault.Checked = true;
                txtDDdfine.Enabled = false;
            }
            else
            {
                txtDDdfine.Text = Class1.datetype;
                rbtnDDefine.Checked = true;
                txtDDdfine.Enabled = true;
            }

            if (Class1.timetype == "HH:mm:ss")
            {
                rbtnTDefault.Checked = true;
                txtTDefine.Enabled = false;
            }
            else
            {
                txtTDefine.Text = Class1.timetype;
                rbtnTDefine.Checked = true;
                txtTDefine.Enabled = true;
            }
            RBTrue = true;
            if (!Class1.synchronous)
                this.chkClock.CheckState = CheckState.Unchecked;
            else
                this.chkClock.CheckState = CheckState.Checked;
            // Stays true while the form is open; FormClosed clears it.
            Class1.autoUpNum = true;//启动对按钮状态获取的监控
        }
        public frmEmailSet()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs two separate updates on CS row num=1. The second runs only if the first succeeds,
        /// and each Class1 flag changes only after its own update succeeds. Any exception is caught
        /// and no message is shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //保存设置
            try
            {
                string strTemp = "UPDATE CS SET AutoUpLoad= " + "'" + upCheckV + "'" + "where num=1";
                //自动上传模块
                if (Class1.UpDateCS(strTemp))
                {
                    if (upCheckV == "1")
                        Class1.autoupload = true;
                    else
                        Class1.autoupload = false;
                }
                else
                {
                    MessageBox.Show(Language.LNG_AutoSetError);
                    return;
                }

                //同步时间模块
                strTemp = "UPDATE CS SET cs_data= " + clockChenckV + " where num=1";
                if (Class1.UpDateCS(strTemp))
                {
                    if (chkClock.CheckState == CheckState.Checked)
                        Class1.synchronous = true;
                    else
                        Class1.synchronous = false;
                }
                else
                {
                    MessageBox.Show(Language.LNG_Synchronous);
                    return;
                }
                MessageBox.Show(Language.LNG_SaveSuccess);
            }
            catch (Exception)
            {

            }

        }



        /// <summary>
        /// Each of the four radio handlers works only on the button that became checked: choosing
        /// default disables the matching custom text box, and choosing custom enables it and gives
        /// it focus.
        /// </summary>
        private void rbtnDDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue && rbtnDDefault.Checked)
                txtDDdfine.Enabled = false;
        }

        private void rbtnDDefine_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue && rbtnDDefine.Checked)
            {
                txtDDdfine.Enabled = true;
                txtDDdfine.Focus();
            }
        }

        private void rbtnTDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue && rbtnTDefault.Checked)
                txtTDefine.Enabled = false;
        }

        private void rbtnTDefine_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue && rbtnTDefine.Checked)
            {
                txtTDefine.Enabled = true;
                txtTDefine.Focus();
            }
        }
        /// <summary>
        /// ItemCheck fires before the new state is applied, so CheckedItems does not yet include
        /// this item. With three items already checked, a fourth is turned back to Unchecked and
        /// nothing is written.
        /// </summary>
        private void clstReceive_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int chk = 0;
            if (e.NewValue == CheckState.Checked)
            {
                chk = 1;
                if (clstReceive.CheckedItems.Count >= 3) //限定用户只能选中三个收信人
                {
                    MessageBox.Show(Language.LNG_MaximumAddress);
                    e.NewValue = CheckState.Unchecked;
                    return;
                }

            }
            else if (e.NewValue == CheckState.Unchecked)
                chk = 0;

            //只有手动更改的项目才被保存到数据库
            if (firstOpen)
            {
                Class1.WriteDT("Update ReceiveT Set Chk=" + chk + " where ReceiveMail=" + "'" + clstReceive.Items[e.Index].ToString().Replace("'", "''") + "'");
                Class1.EA.email = clstReceive.Items[e.Index].ToString();
                switch (e.NewValue)
                {
                    case CheckState.Checked:
                        Class1.EA.chk = true;
                        break;
                    case CheckState.Unchecked:
                        Class1.EA.chk = false;
                        break;
                }
                // Removing and reinserting at e.Index replaces the entry in place, so EAlist keeps
                // the same order as clstReceive.
                Class1.EAlist.RemoveAt(e.Index);
                Class1.EAlist.Insert(e.Index, Class1.EA);
            }
        }

        /// <summary>
        /// Keeps prompting until the user cancels or enters a valid address that is not already in
        /// the list. An empty entry or an address that fails the pattern shows an error and asks
        /// again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string email = null;
            while (true)
            {
                // "Null" is both the default text and the value this code reads as cancel.
                email = RC.InputBox.Input(Language.LNG_Prompts, Language.LNG_EmailPrompt, "Null").Trim();//添加收信地址
                if (email == "")
                {
                    MessageBox.Show(Language.LNG_EAddressError);
                }
                else if (email == "Null")
                    return; //判断是否取消收信地址的添加
                else if (System.Text.RegularExpressions.Regex.IsMatch(email, "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$"))
                {
                    bool duplicate = false;
                    for (int i = 0; i < clstReceive.Items.Count; i++)
                    {
                        if (clstReceive.Items[i].ToString() == email)
                        {
                            MessageBox.Show(Language.LNG_Rename);
                            duplicate = true;
                            break;
                        }
                    }
                    if (!duplicate)
                        break;
                }
                else
                {
                    MessageBox.Show(Language.LNG_EAddressError);
                }
            }
            // The new address is stored unchecked and appended to the end of both the list box and
            // EAlist, which keeps their indices aligned.
            Class1.WriteDT("INSERT INTO ReceiveT(ReceiveMail,chk) VALUES ('" + email.Trim().Replace("'", "''") + "','0')");
            clstReceive.Items.Add(email);//添加进CheckListbox
            Class1.EA.email = email.Trim();
            Class1.EA.chk = false;
            Class1.EAlist.Add(Class1.EA);//添加进收件地址序列
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Language.LNG_DeleteSure, "prompt", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (clstReceive.CheckedItems.Count == 0)
                {
                    MessageBox.Show(Language.LNG_SelectDelectAdd);
                    return;
                }
                // Walks the checked items from last to first, so removing one does not shift the
                // positions still to be visited. For example, with indices 1 and 4 checked, index
                // 4 is removed before index 1.
                for (int i = clstReceive.CheckedItems.Count - 1; i >= 0; i--)
                {
                    // The index is read before the item is removed, so the same position can then
                    // be removed from EAlist.
                    int index = clstReceive.CheckedIndices[i];
                    Class1.WriteDT("Delete From ReceiveT Where ReceiveMail=" + "'" + clstReceive.CheckedItems[i].ToString().Replace("'", "''") + "'");
                    // Remove(object) removes the first equal item. btnAdd_Click rejects exact
                    // duplicates, so that item is the checked one.
                    clstReceive.Items.Remove(clstReceive.CheckedItems[i]);
                    Class1.EAlist.RemoveAt(index);
                }
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            try
            {
                // Slots 0 and 1 hold the two topic flags and slots 2 to 5 hold the four attachment
                // flags, each as "0" or "1", and they go into chk1 through chk6.
                string[] item = new string[6];
                //保存邮件参数
                if (txtSmtp.Text.Trim() == "" | txtEmail.Text.Trim() == "" | txtPassword.Text.Trim() == "")//基本参数为空返回
                {
                    MessageBox.Show(Language.LNG_ParameterMiss, "prompt", MessageBoxButtons.OK);
                    txtSmtp.Focus();
                    return;
                }
                // An empty password has already returned above, so in practice this only checks
                // that the password matches the re-entered value.
                if (txtPassword.Text.Trim() != "" && txtPassword.Text.Trim() != txtReWrite.Text.Trim())//密码不正确
                {
                    MessageBox.Show(Language.LNG_PasswordError);
                    txtPassword.Focus();
                    return;
                }

                if (txtEmail.Text.Trim() != "" && !(System.Text.RegularExpressions.Regex.IsMatch(txtEmail.Text.Trim(), "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$")))//发件人地址不正确
                {
                    MessageBox.Show(Language.LNG_EAddressError);
                    txtEmail.Focus();
                    return;
                }
                for (int i = 0; i < clstTopic.Items.Count; i++)
                {
                    if (clstTopic.GetItemChecked(i))
                        item[i] = "1";
                    else
                        item[i] = "0";
                }
                // Attachment index i goes into slot i + 2; for example, a checked TEXT (index 3)
                // sets item[5] = "1", which becomes chk6=1.
                for (int i = 0; i < clstAttachment.Items.Count; i++)
                {
                    if (clstAttachment.GetItemChecked(i))
                        item[i + 2] = "1";
                    else
                        item[i + 2] = "0";
                }

                // The statement has no WHERE clause, so it sets these columns in every EmailT row.
                string strTemp = "Update EmailT Set smtp=" + "'" + txtSmtp.Text.Trim().Replace("'", "''") + "'," + "sendemail=" + "'" + txtEmail.Text.Trim().Replace("'", "''") + "'," + "pwd=" + "'" + txtPassword.Text.Trim().Replace("'", "''") + "'," + "topic=" + "'" + txtTopic.Text.Trim().Replace("'", "''") + "'," + "chk1=" + item[0] + ",chk2=" + item[1] + ",chk3=" + item[2] + ",chk4=" + item[3] + ",chk5=" + item[4] + ",chk6=" + item[5];
                if (Class1.WriteDT(strTemp))
                {
                    // Class1.EP is updated only after the database write reports success, so the
                    // in-memory values never get ahead of the stored ones.
                    Class1.EP.smtp = txtSmtp.Text.Trim();//修改CLASS1中的相关参数对象
                    Class1.EP.sende = txtEmail.Text.Trim();
                    Class1.EP.pwd = txtPassword.Text.Trim();
                    Class1.EP.topic = txtTopic.Text.Trim();
                    Class1.EP.chk1 = item[0] == "1";
                    Class1.EP.chk2 = item[1] == "1";
                    Class1.EP.chk3 = item[2] == "1";
                    Class1.EP.chk4 = item[3] == "1";
                    Class1.EP.chk5 = item[4] == "1";
                    Class1.EP.chk6 = item[5] == "1";
                    MessageBox.Show(Language.LNG_SaveSuccess);
                }
                else
                    MessageBox.Show(Language.LNG_SaveError);
            }
            catch (Exception)
            {
                MessageBox.Show(Language.LNG_SaveError);
            }
        }
        private void frmEmailSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            //退出事件
            firstOpen = false;
            Class1.autoUpNum = false;//停止按钮状态监控
        }
        /// <summary>
        /// Validates the typed SMTP host, sender and password (with the re-entered copy) and
        /// requires at least one checked receiver before calling Class1.sendEmail.
        /// </summary>
        private void btntest_Click(object sender, EventArgs e)
        {
            //测试邮件
            string[] userEParameter = new string[3];
            if (txtSmtp.Text.Trim() == "")
            {
                MessageBox.Show(Language.LNG_SmtpNull);
                txtSmtp.Focus();
                return;
            }
            if (txtEmail.Text.Trim() == "")
            {
                MessageBox.Show(Language.LNG_SendAddressNull);
                txtEmail.Focus();
                return;
            }
            if (txtPassword.Text.Trim() == "")
            {
                MessageBox.Show(Language.LNG_PasswordError);
                txtPassword.Focus();
                return;
            }
            if (txtPassword.Text.Trim() != txtReWrite.Text.Trim())
            {
                MessageBox.Show(Language.LNG_PasswordError);
                txtPassword.Focus();
                return;
            }
            if (clstReceive.CheckedItems.Count == 0)
            {
                MessageBox.Show(Language.LNG_NoRecipient);
                return;
            }
            userEParameter[0] = txtSmtp.Text.Trim();
            userEParameter[1] = txtEmail.Text.Trim();
            userEParameter[2] = txtPassword.Text.Trim();

            // Passes the typed values rather than the saved Class1.EP ones, together with a
            // default EmailParameter, the whole EAlist and true.
            Class1.sendEmail(userEParameter, default(Class1.EmailParameter), Class1.EAlist, true);
        }
        private void chkUpload_CheckedChanged_1(object sender, EventArgs e)
        {
            // Only the Checked and Unchecked states change the value; this box and chkClock do not
            // set ThreeState in the designer.
            if (this.chkUpload.CheckState == CheckState.Checked)
            {
                upCheckV = "1";

            }
            else if (this.chkUpload.CheckState == CheckState.Unchecked)
            {
                upCheckV = "0";
            }
        }

        private void chkClock_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.chkClock.CheckState == CheckState.Checked)
            {
                clockChenckV = "1";
            }
            else if (this.chkClock.CheckState == CheckState.Unchecked)
            {
                clockChenckV = "0";
            }
        }
        private void txtTopic_KeyPress(object sender, KeyPressEventArgs e)
        {
            //判断是否按下回车键，是则无发出声音
            if (e.KeyChar == '\r')
            {
                // Enter is marked handled here; every other key is passed through to the text box
                // unchanged.
                e.Handled = true;
            }
            else
                e.Handled = false;
        }
    }
}

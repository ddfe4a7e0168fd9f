/*
 * Previews one message: the header's number picks a MapiMessage from the selected folder's
 * MessageList, or from loadedMessages when that list is null. The header and the recipients fill
 * the sender, subject, date, To and CC boxes. Attachments are saved to the temp directory so
 * fileIcons can give each one an icon in the list. The body goes to a fixed temp file as HTML, as
 * plain text, or as RTF converted to HTML. Contacts, appointments and tasks also get a labelled
 * HTML field list, shown above the body in a frameset that webBrowser1 opens; other messages open
 * the body file directly. Each preview overwrites the previous files, and any exception ends it
 * without a message.
 */
using Aspose.Email.Mapi;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CaldeBex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Does nothing for a null header. The selected folder, or loadedMessages, must already
        /// hold the message the header number refers to. File names are appended to tempFolder with
        /// no separator added, so its value sets both the directory and any name prefix. The
        /// resulting path must be absolute, because it is later turned into a Uri.
        /// </summary>
        private void ShowMessagePreview(ExMailHeaderClass header)
        {
            // Stays empty when the header is null, in which case the method returns without
            // touching any control.
            string number = "";
            if (header != null)
            {
                // szNo is turned into text and then parsed back as an integer. A value that is not
                // a whole number throws FormatException, which the outer catch swallows, so the
                // pane keeps showing the previous message.
                number = header.szNo.ToString();
                // Everything from the message lookup to the browser navigation runs inside this
                // try. Any exception ends the preview with no message shown, and controls already
                // set keep their new values.
                try
                {
                    // The parsed number is used directly as the lookup value; for example, szNo 3
                    // looks up entry 3 in whichever collection applies. If that lookup throws, the
                    // preview is abandoned through the outer catch.
                    int index = int.Parse(number);
                    MapiMessage mapiMessage = null;
                    // A null MessageList on the selected folder is the signal to read from
                    // loadedMessages instead. selectedFolder itself must not be null here, or the
                    // dereference throws into the outer catch.
                    if (selectedFolder.MessageList == null)
                    {
                        // The header number must match a position or key in loadedMessages for the
                        // right message to appear.
                        mapiMessage = loadedMessages[index];
                    }
                    else
                    {
                        // The same number indexes the folder's own list when it has one, so header
                        // numbering has to follow that list's order.
                        mapiMessage = selectedFolder.MessageList[index];
                    }
                    // A null entry skips the whole preview, leaving every control as it was.
                    if (mapiMessage != null)
                    {
                        // Each list accumulates entries of the form DisplayName<EmailAddress>;
                        // with a semicolon after every entry. Two To recipients A and B therefore
                        // give A<a>;B<b>;, and no recipients give an empty string.
                        string toList = "";
                        string ccList = "";
                        string bccList = "";
                        try
                        {
                            // Reading recipients is guarded separately, so a failure part-way
                            // keeps the entries gathered so far and the rest of the preview still
                            // runs.
                            foreach (MapiRecipient recipient in mapiMessage.Recipients)
                            {
                                // The three checks are independent ifs, so a recipient whose type
                                // is none of TO, CC or BCC is left out of every list.
                                if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
                                {
                                    toList = string.Concat(toList, recipient.DisplayName, "<", recipient.EmailAddress, ">;");
                                }

                                if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                                {
                                    ccList = string.Concat(ccList, recipient.DisplayName, "<", recipient.EmailAddress, ">;");
                                }

                                if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                                {
                                    bccList = string.Concat(bccList, recipient.DisplayName, "<", recipient.EmailAddress, ">;");
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Sender, subject and date come from the header row rather than from the
                        // MapiMessage, so they show whatever the header list holds.
                        txtFrom.Text = header.szFrom;
                        txtSubject.Text = header.szSubject;
                        txtDate.Text = header.szDate;
                        txtTo.Text = toList;
                        txtCC.Text = ccList;
                        // Cleared first so the previous message's attachments do not remain when
                        // this message has fewer attachments or none.
                        lstAttachments.Items.Clear();
                        if (mapiMessage.Attachments.Count > 0)
                        {
                            // Each attachment has its own try, so one that cannot be saved or
                            // given an icon is simply missing from the list while the others are
                            // still added.
                            foreach (MapiAttachment attachment in mapiMessage.Attachments)
                            {
                                try
                                {
                                    // Path.GetTempPath ends with a separator, and Path.GetFileName
                                    // strips any directory part of the stored name, so the file
                                    // lands directly in the temp directory. Two attachments with
                                    // the same name map to the same path, and the later one
                                    // overwrites the earlier.
                                    string attachmentPath = Path.GetTempPath() + Path.GetFileName(attachment.FileName);
                                    // The file is written before AddFileIcon is called, and
                                    // AddFileIcon receives that path, not the bytes.
                                    SaveBytesToFile(attachmentPath, attachment.BinaryData);
                                    // The list shows the attachment's stored name, and
                                    // AddFileIcon's return value selects the item's image.
                                    lstAttachments.Items.Add(attachment.FileName, fileIcons.AddFileIcon(attachmentPath));
                                }
                                catch
                                {
                                }
                            }
                        }

                        // This is the system temp directory, not tempFolder, which holds the info
                        // and frameset files. The body file therefore lives apart from the
                        // frameset that references it.
                        string bodyPath = Path.GetTempPath();
                        // HTML bodies are written as they are, and PlainText bodies get a .txt
                        // name. Every other BodyType falls to the final branch and is treated as
                        // RTF.
                        if (mapiMessage.BodyType == BodyContentType.Html)
                        {
                            bodyPath += "tempBody.htm";
                            // File.WriteAllText uses UTF-8 by default and replaces any
                            // tempBody.htm left by an earlier preview.
                            File.WriteAllText(bodyPath, mapiMessage.BodyHtml);
                        }
                        else if (mapiMessage.BodyType == BodyContentType.PlainText)
                        {
                            bodyPath += "tempBody.txt";
                            File.WriteAllText(bodyPath, mapiMessage.Body);
                        }
                        else
                        {
                            // Any body type other than HTML or plain text is passed through
                            // ConvertRTFToHTML. The result is saved under the same .htm name the
                            // HTML branch uses.
                            bodyPath += "tempBody.htm";
                            File.WriteAllText(bodyPath, ConvertRTFToHTML(mapiMessage.BodyRtf));
                        }

                        // The message class is matched as a lower-cased substring, so for example
                        // IPM.Contact selects this branch. The contact test runs before the
                        // appointment and task tests, so a class containing several of these words
                        // is shown as a contact.
                        if (mapiMessage.MessageClass.ToLower().Contains("contact"))
                        {
                            // Collects one <strong>Label: </strong>value<br/> line per non-empty
                            // contact field, in a fixed order. The order is name and professional
                            // details, web pages and spouse, then home, work and other addresses,
                            // three email slots, telephones and faxes, and finally initials and
                            // nickname. Values are inserted into the HTML as they are, without
                            // encoding. With no fields set, the string stays empty and the info
                            // frame shows a blank page.
                            string contactInfo = "";
                            // ToMapiMessageItem has to yield a MapiContact for the cast to
                            // succeed. Any other type throws, and the outer catch ends the preview
                            // after the text boxes and attachments were filled but before the
                            // browser is updated.
                            MapiContact mapiContact = (MapiContact)mapiMessage.ToMapiMessageItem();
                            // Every field follows the same pattern: read the value, then append a
                            // labelled line only when it is neither null nor empty, so a missing
                            // value never produces a bare label.
                            string displayName = mapiContact.NameInfo.DisplayName;
                            if (!string.IsNullOrEmpty(displayName))
                            {
                                contactInfo = contactInfo + "<strong>Display Name: </strong>" + displayName + "<br/>";
                            }

                            // ProfessionalInfo supplies company, department, manager, office,
                            // profession, job title and assistant, appended in that order.
                            string companyName = mapiContact.ProfessionalInfo.CompanyName;
                            if (!string.IsNullOrEmpty(companyName))
                            {
                                contactInfo = contactInfo + "<strong>Company: </strong>" + companyName + "<br/>";
                            }

                            string departmentName = mapiContact.ProfessionalInfo.DepartmentName;
                            if (!string.IsNullOrEmpty(departmentName))
                            {
                                contactInfo = contactInfo + "<strong>Department: </strong>" + departmentName + "<br/>";
                            }

                            string managerName = mapiContact.ProfessionalInfo.ManagerName;
                            if (!string.IsNullOrEmpty(managerName))
                            {
                                contactInfo = contactInfo + "<strong>Manager's Name: </strong>" + managerName + "<br/>";
                            }

                            string officeLocation = mapiContact.ProfessionalInfo.OfficeLocation;
                            if (!string.IsNullOrEmpty(officeLocation))
                            {
                                contactInfo = contactInfo + "<strong>Office: </strong>" + officeLocation + "<br/>";
                            }

                            string profession = mapiContact.ProfessionalInfo.Profession;
                            if (!string.IsNullOrEmpty(profession))
                            {
                                contactInfo = contactInfo + "<strong>Profession: </strong>" + profession + "<br/>";
                            }

                            string title = mapiContact.ProfessionalInfo.Title;
                            if (!string.IsNullOrEmpty(title))
                            {
                                contactInfo = contactInfo + "<strong>Job Title: </strong>" + title + "<br/>";
                            }

                            // This is the assistant's name; the assistant's telephone number is
                            // read separately from Telephones further down.
                            string assistant = mapiContact.ProfessionalInfo.Assistant;
                            if (!string.IsNullOrEmpty(assistant))
                            {
                                contactInfo = contactInfo + "<strong>Assistant's Name: </strong>" + assistant + "<br/>";
                            }

                            // PersonalInfo contributes the two home pages and the spouse's name,
                            // placed between the professional details and the addresses.
                            string personalHomePage = mapiContact.PersonalInfo.PersonalHomePage;
                            if (!string.IsNullOrEmpty(personalHomePage))
                            {
                                contactInfo = contactInfo + "<strong>Personal HomePage: </strong>" + personalHomePage + "<br/>";
                            }

                            string businessHomePage = mapiContact.PersonalInfo.BusinessHomePage;
                            if (!string.IsNullOrEmpty(businessHomePage))
                            {
                                contactInfo = contactInfo + "<strong>Business HomePage: </strong>" + businessHomePage + "<br/>";
                            }

                            string spouseName = mapiContact.PersonalInfo.SpouseName;
                            if (!string.IsNullOrEmpty(spouseName))
                            {
                                contactInfo = contactInfo + "<strong>Spouse's Name: </strong>" + spouseName + "<br/>";
                            }

                            // The home, work and other addresses can each contribute up to eight
                            // lines: full address, city, country, country code, postal code, post
                            // office box, state or province, and street. The address kind is named
                            // after the dash in each label, for example City - Home.
                            string homeAddress = mapiContact.PhysicalAddresses.HomeAddress.Address;
                            if (!string.IsNullOrEmpty(homeAddress))
                            {
                                contactInfo = contactInfo + "<strong>Home Address: </strong>" + homeAddress + "<br/>";
                            }

                            string homeCity = mapiContact.PhysicalAddresses.HomeAddress.City;
                            if (!string.IsNullOrEmpty(homeCity))
                            {
                                contactInfo = contactInfo + "<strong>City - Home: </strong>" + homeCity + "<br/>";
                            }

                            string homeCountry = mapiContact.PhysicalAddresses.HomeAddress.Country;
                            if (!string.IsNullOrEmpty(homeCountry))
                            {
                                contactInfo = contactInfo + "<strong>Country - Home: </strong>" + homeCountry + "<br/>";
                            }

                            string homeCountryCode = mapiContact.PhysicalAddresses.HomeAddress.CountryCode;
                            if (!string.IsNullOrEmpty(homeCountryCode))
                            {
                                contactInfo = contactInfo + "<strong>Country Code - Home: </strong>" + homeCountryCode + "<br/>";
                            }

                            string homePostalCode = mapiContact.PhysicalAddresses.HomeAddress.PostalCode;
                            if (!string.IsNullOrEmpty(homePostalCode))
                            {
                                contactInfo = contactInfo + "<strong>Postal Code - Home: </strong>" + homePostalCode + "<br/>";
                            }

                            string homePostOfficeBox = mapiContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(homePostOfficeBox))
                            {
                                contactInfo = contactInfo + "<strong>Post Office Box - Home: </strong>" + homePostOfficeBox + "<br/>";
                            }

                            string homeStateOrProvince = mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(homeStateOrProvince))
                            {
                                contactInfo = contactInfo + "<strong>State/Province - Home: </strong>" + homeStateOrProvince + "<br/>";
                            }

                            string homeStreet = mapiContact.PhysicalAddresses.HomeAddress.Street;
                            if (!string.IsNullOrEmpty(homeStreet))
                            {
                                contactInfo = contactInfo + "<strong>Street - Home: </strong>" + homeStreet + "<br/>";
                            }

                            // The work address repeats the same eight fields as the home address,
                            // with labels ending in - Work.
                            string workAddress = mapiContact.PhysicalAddresses.WorkAddress.Address;
                            if (!string.IsNullOrEmpty(workAddress))
                            {
                                contactInfo = contactInfo + "<strong>Work Address: </strong>" + workAddress + "<br/>";
                            }

                            string workCity = mapiContact.PhysicalAddresses.WorkAddress.City;
                            if (!string.IsNullOrEmpty(workCity))
                            {
                                contactInfo = contactInfo + "<strong>City - Work: </strong>" + workCity + "<br/>";
                            }

                            string workCountry = mapiContact.PhysicalAddresses.WorkAddress.Country;
                            if (!string.IsNullOrEmpty(workCountry))
                            {
                                contactInfo = contactInfo + "<strong>Country - Work: </strong>" + workCountry + "<br/>";
                            }

                            string workCountryCode = mapiContact.PhysicalAddresses.WorkAddress.CountryCode;
                            if (!string.IsNullOrEmpty(workCountryCode))
                            {
                                contactInfo = contactInfo + "<strong>Country Code - Work: </strong>" + workCountryCode + "<br/>";
                            }

                            string workPostalCode = mapiContact.PhysicalAddresses.WorkAddress.PostalCode;
                            if (!string.IsNullOrEmpty(workPostalCode))
                            {
                                contactInfo = contactInfo + "<strong>Postal Code - Work: </strong>" + workPostalCode + "<br/>";
                            }

                            string workPostOfficeBox = mapiContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(workPostOfficeBox))
                            {
                                contactInfo = contactInfo + "<strong>Post Office Box - Work: </strong>" + workPostOfficeBox + "<br/>";
                            }

                            string workStateOrProvince = mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(workStateOrProvince))
                            {
                                contactInfo = contactInfo + "<strong>State/Province - Work: </strong>" + workStateOrProvince + "<br/>";
                            }

                            string workStreet = mapiContact.PhysicalAddresses.WorkAddress.Street;
                            if (!string.IsNullOrEmpty(workStreet))
                            {
                                contactInfo = contactInfo + "<strong>Street - Work: </strong>" + workStreet + "<br/>";
                            }

                            // The other address repeats the same eight fields again, with labels
                            // ending in - Other, so the three addresses can add up to twenty-four
                            // lines in total.
                            string otherAddress = mapiContact.PhysicalAddresses.OtherAddress.Address;
                            if (!string.IsNullOrEmpty(otherAddress))
                            {
                                contactInfo = contactInfo + "<strong>Other Address: </strong>" + otherAddress + "<br/>";
                            }

                            string otherCity = mapiContact.PhysicalAddresses.OtherAddress.City;
                            if (!string.IsNullOrEmpty(otherCity))
                            {
                                contactInfo = contactInfo + "<strong>City - Other: </strong>" + otherCity + "<br/>";
                            }

                            string otherCountry = mapiContact.PhysicalAddresses.OtherAddress.Country;
                            if (!string.IsNullOrEmpty(otherCountry))
                            {
                                contactInfo = contactInfo + "<strong>Country - Other: </strong>" + otherCountry + "<br/>";
                            }

                            string otherCountryCode = mapiContact.PhysicalAddresses.OtherAddress.CountryCode;
                            if (!string.IsNullOrEmpty(otherCountryCode))
                            {
                                contactInfo = contactInfo + "<strong>Country Code - Other: </strong>" + otherCountryCode + "<br/>";
                            }

                            string otherPostalCode = mapiContact.PhysicalAddresses.OtherAddress.PostalCode;
                            if (!string.IsNullOrEmpty(otherPostalCode))
                            {
                                contactInfo = contactInfo + "<strong>Postal Code - Other: </strong>" + otherPostalCode + "<br/>";
                            }

                            string otherPostOfficeBox = mapiContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(otherPostOfficeBox))
                            {
                                contactInfo = contactInfo + "<strong>Post Office Box - Other: </strong>" + otherPostOfficeBox + "<br/>";
                            }

                            string otherStateOrProvince = mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(otherStateOrProvince))
                            {
                                contactInfo = contactInfo + "<strong>State/Province - Other: </strong>" + otherStateOrProvince + "<br/>";
                            }

                            string otherStreet = mapiContact.PhysicalAddresses.OtherAddress.Street;
                            if (!string.IsNullOrEmpty(otherStreet))
                            {
                                contactInfo = contactInfo + "<strong>Street - Other: </strong>" + otherStreet + "<br/>";
                            }

                            // Email1 to Email3 each give a display-name line and an address line,
                            // so a contact with only Email1 set adds at most two lines here.
                            string email1DisplayName = mapiContact.ElectronicAddresses.Email1.DisplayName;
                            if (!string.IsNullOrEmpty(email1DisplayName))
                            {
                                contactInfo = contactInfo + "<strong>Email1 - Display Name: </strong>" + email1DisplayName + "<br/>";
                            }

                            string email1Address = mapiContact.ElectronicAddresses.Email1.EmailAddress;
                            if (!string.IsNullOrEmpty(email1Address))
                            {
                                contactInfo = contactInfo + "<strong>Email1 - Email Address: </strong>" + email1Address + "<br/>";
                            }

                            string email2DisplayName = mapiContact.ElectronicAddresses.Email2.DisplayName;
                            if (!string.IsNullOrEmpty(email2DisplayName))
                            {
                                contactInfo = contactInfo + "<strong>Email2 - Display Name: </strong>" + email2DisplayName + "<br/>";
                            }

                            string email2Address = mapiContact.ElectronicAddresses.Email2.EmailAddress;
                            if (!string.IsNullOrEmpty(email2Address))
                            {
                                contactInfo = contactInfo + "<strong>Email2 - Email Address: </strong>" + email2Address + "<br/>";
                            }

                            string email3DisplayName = mapiContact.ElectronicAddresses.Email3.DisplayName;
                            if (!string.IsNullOrEmpty(email3DisplayName))
                            {
                                contactInfo = contactInfo + "<strong>Email3 - Display Name: </strong>" + email3DisplayName + "<br/>";
                            }

                            string email3Address = mapiContact.ElectronicAddresses.Email3.EmailAddress;
                            if (!string.IsNullOrEmpty(email3Address))
                            {
                                contactInfo = contactInfo + "<strong>Email3 - Email Address: </strong>" + email3Address + "<br/>";
                            }

                            // Telephone numbers mostly come from Telephones and are listed in that
                            // group's order.
                            string assistantTelephoneNumber = mapiContact.Telephones.AssistantTelephoneNumber;
                            if (!string.IsNullOrEmpty(assistantTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Assistant Telephone Number: </strong>" + assistantTelephoneNumber + "<br/>";
                            }

                            string business2TelephoneNumber = mapiContact.Telephones.Business2TelephoneNumber;
                            if (!string.IsNullOrEmpty(business2TelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Business2 Telephone Number: </strong>" + business2TelephoneNumber + "<br/>";
                            }

                            string businessTelephoneNumber = mapiContact.Telephones.BusinessTelephoneNumber;
                            if (!string.IsNullOrEmpty(businessTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Business Telephone Number: </strong>" + businessTelephoneNumber + "<br/>";
                            }

                            string callbackTelephoneNumber = mapiContact.Telephones.CallbackTelephoneNumber;
                            if (!string.IsNullOrEmpty(callbackTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Call Back Number: </strong>" + callbackTelephoneNumber + "<br/>";
                            }

                            // The two fax numbers are read from ElectronicAddresses rather than
                            // Telephones, and sit between the callback and car numbers in the
                            // output.
                            string homeFaxNumber = mapiContact.ElectronicAddresses.HomeFax.FaxNumber;
                            if (!string.IsNullOrEmpty(homeFaxNumber))
                            {
                                contactInfo = contactInfo + "<strong>Home Fax Number: </strong>" + homeFaxNumber + "<br/>";
                            }

                            string businessFaxNumber = mapiContact.ElectronicAddresses.BusinessFax.FaxNumber;
                            if (!string.IsNullOrEmpty(businessFaxNumber))
                            {
                                contactInfo = contactInfo + "<strong>Business Fax Number: </strong>" + businessFaxNumber + "<br/>";
                            }

                            string carTelephoneNumber = mapiContact.Telephones.CarTelephoneNumber;
                            if (!string.IsNullOrEmpty(carTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Home Phone: </strong>" + carTelephoneNumber + "<br/>";
                            }

                            string companyMainTelephoneNumber = mapiContact.Telephones.CompanyMainTelephoneNumber;
                            if (!string.IsNullOrEmpty(companyMainTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Company Main Telephone: </strong>" + companyMainTelephoneNumber + "<br/>";
                            }

                            string home2TelephoneNumber = mapiContact.Telephones.Home2TelephoneNumber;
                            if (!string.IsNullOrEmpty(home2TelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Home2 Telephone Number: </strong>" + home2TelephoneNumber + "<br/>";
                            }

                            string homeTelephoneNumber = mapiContact.Telephones.HomeTelephoneNumber;
                            if (!string.IsNullOrEmpty(homeTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Home Telephone Number: </strong>" + homeTelephoneNumber + "<br/>";
                            }

                            string isdnNumber = mapiContact.Telephones.IsdnNumber;
                            if (!string.IsNullOrEmpty(isdnNumber))
                            {
                                contactInfo = contactInfo + "<strong>ISDN Number: </strong>" + isdnNumber + "<br/>";
                            }

                            string mobileTelephoneNumber = mapiContact.Telephones.MobileTelephoneNumber;
                            if (!string.IsNullOrEmpty(mobileTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Mobile Telephone Number: </strong>" + mobileTelephoneNumber + "<br/>";
                            }

                            string otherTelephoneNumber = mapiContact.Telephones.OtherTelephoneNumber;
                            if (!string.IsNullOrEmpty(otherTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Other Telephone Number: </strong>" + otherTelephoneNumber + "<br/>";
                            }

                            string pagerTelephoneNumber = mapiContact.Telephones.PagerTelephoneNumber;
                            if (!string.IsNullOrEmpty(pagerTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Pager Telephone Number: </strong>" + pagerTelephoneNumber + "<br/>";
                            }

                            string primaryTelephoneNumber = mapiContact.Telephones.PrimaryTelephoneNumber;
                            if (!string.IsNullOrEmpty(primaryTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Primary Telephone Number: </strong>" + primaryTelephoneNumber + "<br/>";
                            }

                            string radioTelephoneNumber = mapiContact.Telephones.RadioTelephoneNumber;
                            if (!string.IsNullOrEmpty(radioTelephoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>Radio Telephone Number: </strong>" + radioTelephoneNumber + "<br/>";
                            }

                            string telexNumber = mapiContact.Telephones.TelexNumber;
                            if (!string.IsNullOrEmpty(telexNumber))
                            {
                                contactInfo = contactInfo + "<strong>Telex Number: </strong>" + telexNumber + "<br/>";
                            }

                            string ttyTddPhoneNumber = mapiContact.Telephones.TtyTddPhoneNumber;
                            if (!string.IsNullOrEmpty(ttyTddPhoneNumber))
                            {
                                contactInfo = contactInfo + "<strong>TTY/TDD Phone: </strong>" + ttyTddPhoneNumber + "<br/>";
                            }

                            // Initials and nickname come from NameInfo but are appended last,
                            // after all address and phone lines, rather than next to the display
                            // name.
                            string initials = mapiContact.NameInfo.Initials;
                            if (!string.IsNullOrEmpty(initials))
                            {
                                contactInfo = contactInfo + "<strong>Initials: </strong>" + initials + "<br/>";
                            }

                            string nickname = mapiContact.NameInfo.Nickname;
                            if (!string.IsNullOrEmpty(nickname))
                            {
                                contactInfo = contactInfo + "<strong>Nick Name: </strong>" + nickname + "<br/>";
                            }

                            // The info fragment goes to the fixed name temp.txt under tempFolder.
                            // The appointment and task branches reuse the same path.
                            string contactInfoPath = tempFolder + "temp.txt";
                            // The old file is removed and a fresh one created. A failure here is
                            // not caught locally, so it ends the preview through the outer catch.
                            if (File.Exists(contactInfoPath))
                            {
                                File.Delete(contactInfoPath);
                            }

                            // With append set to false and UTF-8 encoding, the file holds only
                            // this preview's fragment.
                            using (StreamWriter contactInfoWriter = new StreamWriter(contactInfoPath, append: false, Encoding.UTF8))
                            {
                                contactInfoWriter.Write(contactInfo);
                                contactInfoWriter.Close();
                            }

                            // Stays empty until the frameset path is assigned inside the try
                            // below, and the check after it relies on that.
                            string contactFramePath = "";
                            // rows='20,*,20' makes the first and third frames 20 pixels tall and
                            // gives the middle frame, which holds the body, the rest of the
                            // height. The third frame has an empty src.
                            string contactFrameHtml = "<html><frameset rows='20,*,20'>";
                            // The info frame points at temp.txt by its file-system path. The body
                            // frame points at the body file written earlier, whichever extension
                            // it got.
                            contactFrameHtml = contactFrameHtml + "<frame src='" + contactInfoPath + "'></frame>";
                            contactFrameHtml = contactFrameHtml + "<frame src='" + bodyPath + "'></frame>";
                            contactFrameHtml += "<frame src=''></frame></frameset></html>";
                            // Unlike the info file, writing the frameset is guarded locally, so a
                            // failure here lets the method continue to the existence check below.
                            try
                            {
                                // The frameset is written to temp.htm under tempFolder, which the
                                // appointment and task branches also overwrite.
                                contactFramePath = tempFolder + "temp.htm";
                                if (File.Exists(contactFramePath))
                                {
                                    File.Delete(contactFramePath);
                                }

                                using (StreamWriter contactFrameWriter = new StreamWriter(contactFramePath, append: false, Encoding.UTF8))
                                {
                                    contactFrameWriter.Write(contactFrameHtml);
                                    contactFrameWriter.Close();
                                }
                            }
                            catch
                            {
                            }

                            // The browser is pointed at temp.htm only when a path was assigned and
                            // a file exists there; otherwise it keeps its previous page.
                            if (contactFramePath != "" && File.Exists(contactFramePath))
                            {
                                // new Uri needs an absolute path here. A relative tempFolder would
                                // make this throw into the outer catch.
                                webBrowser1.Url = new Uri(contactFramePath);
                            }
                        }
                        else
                        {
                            // Assigned only inside the appointment branch; the task branch builds
                            // its own string.
                            string calendarInfo;
                            // Appointments are checked before tasks, using the same substring
                            // rule: any class containing appointment, in any letter case, lands
                            // here.
                            if (mapiMessage.MessageClass.ToLower().Contains("appointment"))
                            {
                                calendarInfo = "";
                                // The cast to MapiCalendar throws into the outer catch if the
                                // conversion yields another item type, leaving the browser
                                // unchanged.
                                MapiCalendar mapiCalendar = (MapiCalendar)mapiMessage.ToMapiMessageItem();
                                // DateTime.ToString formats the value with the current culture and
                                // always returns text, so the Start Time and End Time lines always
                                // appear for an appointment.
                                DateTime dateTime = mapiCalendar.StartDate;
                                string startTime = dateTime.ToString();
                                if (!string.IsNullOrEmpty(startTime))
                                {
                                    calendarInfo = calendarInfo + "<strong>Start Time: </strong>" + startTime + "<br/>";
                                }

                                dateTime = mapiCalendar.EndDate;
                                string endTime = dateTime.ToString();
                                if (!string.IsNullOrEmpty(endTime))
                                {
                                    calendarInfo = calendarInfo + "<strong>End Time: </strong>" + endTime + "<br/>";
                                }

                                // Location and Subject are appended only when they hold text. With
                                // both empty, the block has just the two time lines.
                                if (mapiCalendar.Location != null)
                                {
                                    string location = mapiCalendar.Location;
                                    if (!string.IsNullOrEmpty(location))
                                    {
                                        calendarInfo = calendarInfo + "<strong>Location: </strong>" + location + "<br/>";
                                    }
                                }

                                if (mapiCalendar.Subject != null)
                                {
                                    string subject = mapiCalendar.Subject;
                                    if (!string.IsNullOrEmpty(subject))
                                    {
                                        calendarInfo = calendarInfo + "<strong>Subject: </strong>" + subject + "<br/>";
                                    }
                                }

                                // Uses the same temp.txt and temp.htm files and the same frameset
                                // layout as the contact branch, so only one info fragment exists
                                // on disk at a time.
                                string calendarInfoPath = tempFolder + "temp.txt";
                                if (File.Exists(calendarInfoPath))
                                {
                                    File.Delete(calendarInfoPath);
                                }

                                // A failure creating this file is not caught locally and ends the
                                // preview through the outer catch.
                                using (StreamWriter calendarInfoWriter = new StreamWriter(calendarInfoPath, append: false, Encoding.UTF8))
                                {
                                    calendarInfoWriter.Write(calendarInfo);
                                    calendarInfoWriter.Close();
                                }

                                string calendarFramePath = "";
                                // The frameset is identical to the contact one: a 20-pixel info
                                // frame above the body frame, then an empty 20-pixel frame.
                                string calendarFrameHtml = "<html><frameset rows='20,*,20'>";
                                calendarFrameHtml = calendarFrameHtml + "<frame src='" + calendarInfoPath + "'></frame>";
                                calendarFrameHtml = calendarFrameHtml + "<frame src='" + bodyPath + "'></frame>";
                                calendarFrameHtml += "<frame src=''></frame></frameset></html>";
                                try
                                {
                                    // The frameset write is guarded locally, as in the contact
                                    // branch, so the existence check below decides whether the
                                    // browser moves.
                                    calendarFramePath = tempFolder + "temp.htm";
                                    if (File.Exists(calendarFramePath))
                                    {
                                        File.Delete(calendarFramePath);
                                    }

                                    using (StreamWriter calendarFrameWriter = new StreamWriter(calendarFramePath, append: false, Encoding.UTF8))
                                    {
                                        calendarFrameWriter.Write(calendarFrameHtml);
                                        calendarFrameWriter.Close();
                                    }
                                }
                                catch
                                {
                                }

                                // Navigation happens only if temp.htm exists after the write
                                // attempt; the Uri again needs an absolute tempFolder.
                                if (calendarFramePath != "" && File.Exists(calendarFramePath))
                                {
                                    webBrowser1.Url = new Uri(calendarFramePath);
                                }
                            }
                            else if (mapiMessage.MessageClass.ToLower().Contains("task"))
                            {
                                // Tasks follow the appointment layout, with DueDate in place of
                                // EndDate and no location line.
                                string taskInfo = "";
                                // The cast to MapiTask throws if the item has another type, and
                                // the outer catch then ends the preview without navigating.
                                MapiTask mapiTask = (MapiTask)mapiMessage.ToMapiMessageItem();
                                // As with appointments, the formatted start and due dates are
                                // never empty strings, so both lines always appear.
                                DateTime dateTime = mapiTask.StartDate;
                                string startTime = dateTime.ToString();
                                if (!string.IsNullOrEmpty(startTime))
                                {
                                    taskInfo = taskInfo + "<strong>Start Time: </strong>" + startTime + "<br/>";
                                }

                                dateTime = mapiTask.DueDate;
                                string dueDate = dateTime.ToString();
                                if (!string.IsNullOrEmpty(dueDate))
                                {
                                    taskInfo = taskInfo + "<strong>Due Date: </strong>" + dueDate + "<br/>";
                                }

                                // Subject is the only task line that can be left out.
                                if (mapiTask.Subject != null)
                                {
                                    string taskSubject = mapiTask.Subject;
                                    if (!string.IsNullOrEmpty(taskSubject))
                                    {
                                        taskInfo = taskInfo + "<strong>Subject: </strong>" + taskSubject + "<br/>";
                                    }
                                }

                                // Reuses the shared temp.txt, overwriting any contact or
                                // appointment fragment left by an earlier preview.
                                string taskInfoPath = tempFolder + "temp.txt";
                                if (File.Exists(taskInfoPath))
                                {
                                    File.Delete(taskInfoPath);
                                }

                                using (StreamWriter taskInfoWriter = new StreamWriter(taskInfoPath, append: false, Encoding.UTF8))
                                {
                                    taskInfoWriter.Write(taskInfo);
                                    taskInfoWriter.Close();
                                }

                                string taskFramePath = "";
                                // Same three-row frameset as the other two item branches, pointing
                                // at this task's info file and the body file.
                                string taskFrameHtml = "<html><frameset rows='20,*,20'>";
                                taskFrameHtml = taskFrameHtml + "<frame src='" + taskInfoPath + "'></frame>";
                                taskFrameHtml = taskFrameHtml + "<frame src='" + bodyPath + "'></frame>";
                                taskFrameHtml += "<frame src=''></frame></frameset></html>";
                                try
                                {
                                    taskFramePath = tempFolder + "temp.htm";
                                    if (File.Exists(taskFramePath))
                                    {
                                        File.Delete(taskFramePath);
                                    }

                                    using (StreamWriter taskFrameWriter = new StreamWriter(taskFramePath, append: false, Encoding.UTF8))
                                    {
                                        taskFrameWriter.Write(taskFrameHtml);
                                        taskFrameWriter.Close();
                                    }
                                }
                                catch
                                {
                                }

                                // As in the other branches, the browser changes only if temp.htm
                                // exists after the write attempt.
                                if (taskFramePath != "" && File.Exists(taskFramePath))
                                {
                                    webBrowser1.Url = new Uri(taskFramePath);
                                }
                            }
                            else if (bodyPath != "" && File.Exists(bodyPath))
                            {
                                // Ordinary messages show only the body file, whether .htm or .txt,
                                // with no info frame above it.
                                webBrowser1.Url = new Uri(bodyPath);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}

/*
 * Sends payment-notice SMS messages listed in dgvWiadomosciSMS and handles the buttons, filters
 * and grids around them. Each row's template text gets its placeholders filled from the row's
 * cells, and is sent by the route cbCentrumSMS picks. One route drops a file on an FTP server and
 * keeps a prepaid balance in a per-login text file; the other uses the SMSApi client. After a
 * send, the matching rows in nex_email_wiadomosci and nex_wyp_harmonogramSMS are marked 'W' with
 * the date and one more attempt, while most failures only add an attempt. The shared
 * WiadomosciFiltrSMS string picks which list wiadomosciSMS reloads, and an empty trybAuto enables
 * modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using System.Net.Mail;

using System.Net.Mime;
using System.Net.Configuration;
using SMSApi.Api;
using SMSApi.Api.Action;
using SMSApi.Api.Response;

namespace program
{
public partial class Form1 : Form
{
		/// <summary>
		/// Stores the filter in WiadomosciFiltr before reloading, so later reloads that reuse the
		/// field keep showing all messages.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
			WiadomosciFiltr = "all";
			wiadomosci(WiadomosciFiltr);
			
		}
		/// <summary>
		/// Same pattern as the "all" button, but keeps only messages already sent.
		/// </summary>
		void button5_Click(object sender, EventArgs e)
		{
			WiadomosciFiltr = "wyslane";
			wiadomosci(WiadomosciFiltr);
			
		}
		
		/// <summary>
		/// Ignored while uruchamiam is true, so setting up the controls neither reloads the list
		/// nor overwrites the saved settings.
		/// </summary>
		void liczbadni_ValueChanged(object sender, EventArgs e)
		{
			if(uruchamiam==false)
			{

				// Keeps liczbadniDo at or above liczbadni. For example, raising liczbadni to 30
				// while liczbadniDo is 20 sets liczbadniDo to 30. That can run
				// liczbadniDo_ValueChanged, which also reloads the list and saves its own setting
				// before control returns here.
				if(this.liczbadniDo.Value <= this.liczbadni.Value)
			{this.liczbadniDo.Value =   this.liczbadni.Value ;}
					
				this.btLista_Click(null,null);
				 
				// The decimal Value is cast to int for the stored setting, so any fractional part
				// is dropped.
				Properties.Settings.Default.liczbadni_s = (int)this.liczbadni.Value ;
				Properties.Settings.Default.Save();
				
			}
		}
		void liczbadniDo_ValueChanged(object sender, EventArgs e)
		{
			if(uruchamiam==false)
			{			 
				// Mirror of the rule in liczbadni_ValueChanged: lowering liczbadniDo below
				// liczbadni pulls liczbadni down to the same value, so the range never inverts.
				if(this.liczbadniDo.Value <= this.liczbadni.Value)
			{this.liczbadni.Value =   this.liczbadniDo.Value ;}
					
				this.btLista_Click(null,null);
				
				Properties.Settings.Default.liczbadni_sDo = (int)this.liczbadniDo.Value ;
				Properties.Settings.Default.Save();
				
			 
			}
		}

		/// <summary>
		/// FTP route for one grid row. It reads the prepaid balance over HTTP and stops on a
		/// low-balance or error case. It then writes the message to a temp file named from
		/// recipient, login and timestamp, and uploads it for sending. Finally it works out how
		/// many SMS parts were used, rewrites the balance file and verifies it, and marks the
		/// database rows as sent. wyslano is a local copy, so the increment here only drives this
		/// row's progress text, for example 0 in gives "1/N".
		/// </summary>
		private void wyslijWezwaniaValraNexFtp(DataGridViewRow r, int wyslano)
		{
		// -999 marks a balance that has not been read yet.
		var ileSMS=-999 ;
		
		var temat=r.Cells["temat"].Value.ToString();
		
		string wiadomosc=r.Cells["wia_wiadomosc"].Value.ToString().
		           	 	Replace("{WartoscRazem}",r.Cells["Do zapłaty"].Value.ToString().Replace("\u00A0","")).
		           	 	 	Replace("{WartoscPierwotnaRazem}",r.Cells["wia_dozaplatypierwotna"].Value.ToString()).
		           	 	Replace("{Nr}",r.Cells["wia_id"].Value.ToString()) .
		           	 	Replace("{DataWystawienia}",r.Cells["dodano"].FormattedValue.ToString()) .
		           	 	Replace("{Platnik}",r.Cells["Nazwa"].Value.ToString()) .
		           	 	Replace("{Miasto}",r.Cells["miasto"].Value.ToString()) .
		           	 	Replace("{Ulica}",r.Cells["ulica"].Value.ToString()) 
		           	 	;

				try
				{
				    // Balance file name is the login text with "nex" removed, followed by haslo
				    // and ".txt". The same name is reused below for the upload and for the check.
				    var request = WebRequest.Create("http://files.example/smsCentrum/klienci/"+textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				    request.Credentials = CredentialCache.DefaultCredentials;
				  
				    request.Proxy = null;
				
				    request.Timeout = 5000;
				    var response = (HttpWebResponse)request.GetResponse();
				    Console.WriteLine(response.StatusDescription);
				    Stream dataStream = response.GetResponseStream();
				    var reader = new StreamReader(dataStream);
				    // Only the first line is parsed. Empty or non-numeric content throws and falls
				    // into the catch, which reports that there is no account.
				    ileSMS = Convert.ToInt32(reader.ReadLine());
				    reader.Close();
				    dataStream.Close();
				    response.Close();  
				    // Both checks run in order. A balance of 0 shows the low-balance warning
				    // first, then the empty-account message, and returns without sending.
				    if (ileSMS <100)
				    {
				        MessageBox.Show("Niski stan konta SMS. Pozostało: "+ileSMS) ;
				    }
				      if (ileSMS <1)
				    {
				        MessageBox.Show("Brak SMS, doładuj konto") ;
				        return;
				    }
				} 
				catch
				{
				    // Any failure while reading the balance (network, timeout, parse) aborts this
				    // row with no database update, so the attempt count stays unchanged.
				    MessageBox.Show("Brak konta SMS, załóż konto SMS");
				    return;
				}

				// Keeps consecutive calls at least two seconds apart, so the second-resolution
				// timestamp in the file name below differs between rows.
				System.Threading.Thread.Sleep(2000);
				string datetime,recipient,path;
				
				datetime = DateTime.Now.ToString("yyyyMMddHHmmss");
				// Strips hyphens, spaces and parentheses, so "(50) 123-456" becomes "50123456".
				recipient= r.Cells["telefon"].Value.ToString().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");
				// Test mode replaces every recipient with the number typed in textTelSMS, after
				// the same cleanup.
				if (chTestSMS.Checked)
				{recipient = textTelSMS.Text.Trim().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");}
				
				// The cleaned number must start with one of the listed two-digit prefixes. A
				// number with a country code in front fails here, and the row is logged to rBlad
				// without touching the database.
				if (!Regex.IsMatch(recipient, @"^(50|51|53|57|60|66|69|72|73|78|79|88)")) // sprawdz czy nr jest komorkowy
				{
					
					toolTip1.ToolTipTitle = "SMS";
					toolTip1.ToolTipIcon = ToolTipIcon.Info;
					toolTip1.Show("Zły numer telefonu, to nie jest telefon komórkowy: "+recipient, label40,label40.Width,0,3000); 
                    rBlad.Text += "Zły numer telefonu , to nie jest telefon komórkowy: "+recipient+"\r\n";

                    return;
				}
				 
                if (ileSMS < -998 )
                {
                    MessageBox.Show("Nie odczytano stanu konta SMS, ponów próbę.") ;
                    return;
                }

				// The name combines recipient, login (without "nex") and timestamp, and ends in
				// ".N". Line breaks are removed in case the login field holds them.
				path=recipient+"."+textLoginSMS.Text.Replace("nex","")+"."+datetime+".N";
				path= path.Replace("\r\n","");
				// zapis writes the text as UTF-16 into the temp folder under the same name that
				// the upload below reads from.
				zapis(wiadomosc, path);
			    
				try
				{

				    
				    	using (WebClient client = new WebClient())
					    {
						    client.Credentials = new NetworkCredential("smscentrum", "FTP_PASSWORD");

						    // Uploads with STOR into the send folder. If this throws, the outer
						    // catch only adds an attempt and no balance is charged.
						    client.UploadFile("ftp://files.example/dowyslania/" + path, "STOR", Path.GetTempPath() + path);
						    
						
						 
						    // Parts are charged by length, with shorter limits when any Polish
						    // diacritic appears. For example, a 150-character message containing
						    // "ł" is under 201 but not under 134, so 3 are deducted. Without
						    // diacritics it is under 161, so only 1 is deducted. From 1046
						    // characters up, 17 are deducted.
						    if(Regex.IsMatch(wiadomosc, @"ą|ć|ę|ł|ń|ó|ś|ź|ż|Ą|Ć|Ę|Ł|Ń|Ó|Ś|Ź|Ż"))
				    {
				        if (wiadomosc.Length<70) 
				        {
				            ileSMS=ileSMS-1 ;
				        } else if (wiadomosc.Length < 134)
				        {
				            ileSMS=ileSMS-2 ;
				        } else if (wiadomosc.Length < 201)
				        {
				            ileSMS=ileSMS-3 ;
				        } else  if (wiadomosc.Length < 266)
				        {
				            ileSMS=ileSMS-4 ;
				        }else if (wiadomosc.Length < 331)
				        {
				            ileSMS=ileSMS-5 ;
				        }else if (wiadomosc.Length < 396)
				        {
				            ileSMS=ileSMS-6 ;
				        }else if (wiadomosc.Length < 461)
				        {
				            ileSMS=ileSMS-7 ;
				        }else if (wiadomosc.Length < 526)
				        {
				            ileSMS=ileSMS-8 ;
				        }else if (wiadomosc.Length < 591)
				        {
				            ileSMS=ileSMS-9 ;
				        } else if (wiadomosc.Length < 656)
				        {
				            ileSMS=ileSMS-10 ;
				        } else if (wiadomosc.Length < 721)
				        {
				            ileSMS=ileSMS-11 ;
				        }else if (wiadomosc.Length < 786)
				        {
				            ileSMS=ileSMS-12 ;
				        } else if (wiadomosc.Length < 851)
				        {
				            ileSMS=ileSMS-13 ;
				        } else if (wiadomosc.Length < 916)
				        {
				            ileSMS=ileSMS-14 ;
				        } else if (wiadomosc.Length < 981)
				        {
				            ileSMS=ileSMS-15 ;
				        } else if (wiadomosc.Length < 1046)
				        {
				            ileSMS=ileSMS-16 ;
				        } else
				        {
				            ileSMS=ileSMS-17 ;
				        }
				    }else 
				        {
				            // Limits without diacritics are 161, 306, 459, 612, 765, 918 and 1071.
				            // Anything of 1071 characters or more costs 8.
				            if (wiadomosc.Length<161) 
				        {
				            ileSMS=ileSMS-1 ;
				        } else if (wiadomosc.Length < 306)
				        {
				            ileSMS=ileSMS-2 ;
				        } else if (wiadomosc.Length < 459)
				        {
				            ileSMS=ileSMS-3 ;
				        } else  if (wiadomosc.Length < 612)
				        {
				            ileSMS=ileSMS-4 ;
				        }else if (wiadomosc.Length < 765)
				        {
				            ileSMS=ileSMS-5 ;
				        }else if (wiadomosc.Length < 918)
				        {
				            ileSMS=ileSMS-6 ;
				        }else if (wiadomosc.Length < 1071)
				        {
				            ileSMS=ileSMS-7 ;
				        }
				        else
				        {
				          ileSMS=ileSMS-8 ;  
				        }
				        }
				 
				            // Writes the new balance locally under the balance file name, then
				            // uploads it back over FTP. This replaces the value read at the start,
				            // so a send made elsewhere in between would be overwritten.
				            zapis(ileSMS.ToString(), textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				        
				            client.UploadFile("ftp://files.example/klienci/" + textLoginSMS.Text.Replace("nex","") + haslo + ".txt", "STOR", Path.GetTempPath()+ textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				            // Reads the balance back over HTTP. StreamReader picks up the UTF-16
				            // byte order mark written by zapis. If the value differs from what was
				            // just stored, or the read fails, the upload is repeated once.
				            try
				            {
				                var request = WebRequest.Create("http://files.example/smsCentrum/klienci/"+textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
								request.Credentials = CredentialCache.DefaultCredentials;
				  
				                request.Proxy = null;
				
				                request.Timeout = 5000;
				                var response = (HttpWebResponse)request.GetResponse();
				                Console.WriteLine(response.StatusDescription);
				                 
				                Stream dataStream = response.GetResponseStream();
				                var reader = new StreamReader(dataStream);
				                int pliksms = Convert.ToInt32(reader.ReadLine());
				                reader.Close();
				                dataStream.Close();
				                response.Close(); 
				                if (pliksms != ileSMS)
				                {
				                    zapis(ileSMS.ToString(), textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				                    client.UploadFile("ftp://files.example/klienci/" + textLoginSMS.Text.Replace("nex","") + haslo + ".txt", "STOR", Path.GetTempPath()+ textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				                }
				             
				                
				            }
				            catch
				            {
				                zapis(ileSMS.ToString(), textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				                    client.UploadFile("ftp://files.example/klienci/" + textLoginSMS.Text.Replace("nex","") + haslo + ".txt", "STOR", Path.GetTempPath()+ textLoginSMS.Text.Replace("nex","") + haslo + ".txt");
				            }
				            
				            // Only reached after a successful upload. Progress uses the row count
				            // of dgvWiadomosciSMS for the title and button, but lb2 shows the row
				            // count of dgvWiadomosci.
				            wyslano++;
				            var m = new postep();
				            m.Text = "Wysłano: " + wyslano + " z " + dgvWiadomosciSMS.Rows.Count;
				            btWyslijSMS.Text = wyslano + "/" + dgvWiadomosciSMS.Rows.Count;
				            Refresh();
				            m.lb1.Text = wyslano.ToString();
				            m.lb2.Text = this.dgvWiadomosci.Rows.Count.ToString();
				            // The progress form is modal, so in manual mode each sent row waits
				            // until the user closes it. In auto mode nothing is shown.
				            if(trybAuto=="")
				            {m.ShowDialog();}
				           
				            		
				     		
				            SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
				           		
				            myConnection2zl3.Open();
				            
				             {
				            	DateTime now = DateTime.Now;
				            	string daa= now.ToString("yyyyMMdd");
				            	string st="W";
				            	
				                // Both updates run in one batch. The schedule table is matched by
				                // hs_id offset by 1000000, so hs_id 42 is updated for wia_id
				                // 1000042. A row that exists in only one table still updates that
				                // table.
				                SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set "
				            	                                         +"  [wia_status] ='"+st+"'"+
				            	                                          ",[wia_dataWyslania]='"+daa+"'" +
				            	      ",[wia_IloscProb] = [wia_IloscProb]+1" +
				            	    " where wia_id=@wia_id" +
				            	    
				            	    " update  nex_wyp_harmonogramSMS set "
				            	                                         +"  [hs_status] ='"+st+"'"+
				            	                                          ",[hs_datawyslania]='"+daa+"'" +
				            	      ",[hs_prob] = [hs_prob]+1" +
				            	    " where hs_id+1000000=@wia_id"
				            	    
				            	    , myConnection2zl3);
				                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
				                myCommand2zl3.ExecuteNonQuery();
				            }
				            myConnection2zl3.Close();
						    
					    } 
				    
				}
				catch (Exception exaa)
				{
					// Any failure after the balance check (file write, FTP, balance update,
					// database) ends here. The error is appended to rBlad and only the attempt
					// counters rise, with status and date left unchanged.
					rBlad.Text += "\r\n--Błąd wysyłki SMS -plik: "+path+"\r\n" +exaa.Message;
					 
					toolTip1.ToolTipTitle = "Błąd SMS";
					toolTip1.ToolTipIcon = ToolTipIcon.Info;
					toolTip1.Show("Błąd wysyłki SMS -plik: "+path+"\r\n" +exaa.Message, label40,label40.Width,0,1000); 
					SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
							myConnection2zl3.Open();
								// A database failure in this catch is not handled and escapes to
								// the caller, which stops the send loop.
								SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set " +
				            	                                         
				            	      " [wia_IloscProb] = [wia_IloscProb]+1" +
				            	    " where wia_id=@wia_id" +
				            	    
				            	    " update  [nex_wyp_harmonogramSMS] set " +
				            	                                         
				            	      " [hs_prob] = [hs_prob]+1" +
				            	    " where hs_id+1000000=@wia_id"
				            	    
				            	    , myConnection2zl3);
				                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
				                myCommand2zl3.ExecuteNonQuery();
						myConnection2zl3.Close();
				}
		
		}
		
		
		

	
	
		
		/// <summary>
		/// SMSApi route for one row. The client logs in as "nex" plus the login text with the raw
		/// password from textHasloSMS, and sends with textECOsms as sender. No balance check or
		/// length check is done here. SMSApi-specific exceptions only show a message in manual mode
		/// and leave the database untouched. Any other exception, including a database error after
		/// a successful send, adds an attempt and is logged.
		/// </summary>
		private void wyslijWezwaniaSMSApi(DataGridViewRow r, int wyslano)
		{
		 try
		 {
		var temat=r.Cells["temat"].Value.ToString();
		
		string wiadomosc=r.Cells["wia_wiadomosc"].Value.ToString().
		           	 	Replace("{WartoscRazem}",r.Cells["Do zapłaty"].Value.ToString().Replace("\u00A0","")).
		           	 	 	Replace("{WartoscPierwotnaRazem}",r.Cells["wia_dozaplatypierwotna"].Value.ToString()).
		           	 	Replace("{Nr}",r.Cells["wia_id"].Value.ToString()) .
		           	 	Replace("{DataWystawienia}",r.Cells["dodano"].FormattedValue.ToString()) .
		           	 	Replace("{Platnik}",r.Cells["Nazwa"].Value.ToString()) .
		           	 	Replace("{Miasto}",r.Cells["miasto"].Value.ToString()) .
		           	 	Replace("{Ulica}",r.Cells["ulica"].Value.ToString()) 
		           	 	;
		
		 string recipient= r.Cells["telefon"].Value.ToString().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");
		 	
			// Test mode sends every message to the textTelSMS number instead of the row's phone.
			if (chTestSMS.Checked)
			{
				recipient = textTelSMS.Text.Trim().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");
			}

            // The "nex" prefix is added here, while the FTP route strips "nex" from the same
            // field.
            var client = new Client("nex" + textLoginSMS.Text);
				client.SetPasswordRAW(textHasloSMS.Text);
					
			// Execute throws on rejection, so any line after it runs only after the provider has
			// accepted the message.
			new SMSFactory(client)
				.ActionSend()
				.SetText(wiadomosc.ToString())
				.SetTo(recipient.ToString().Replace("-","").Replace(" ",""))
				.SetSender(textECOsms.Text)
				.Execute(); 
			 
                    
            wyslano++;
            var m = new postep();
            m.Text = "Wysłano: " + wyslano + " z " + dgvWiadomosciSMS.Rows.Count;
            btWyslijSMS.Text = wyslano + "/" + dgvWiadomosciSMS.Rows.Count;
            Refresh();
            m.lb1.Text = wyslano.ToString();
            m.lb2.Text = this.dgvWiadomosci.Rows.Count.ToString();
            if(trybAuto=="")
			{m.ShowDialog();}
           
            		
     		
            SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
           		
            myConnection2zl3.Open();
            
             {
            	DateTime now = DateTime.Now;
            	string daa= now.ToString("yyyyMMdd");
            	string st="W";
            	
                // Same sent-marking batch as the FTP route, including the hs_id+1000000 match in
                // the schedule table.
                SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set "
            	                                         +"  [wia_status] ='"+st+"'"+
            	                                          ",[wia_dataWyslania]='"+daa+"'" +
            	      ",[wia_IloscProb] = [wia_IloscProb]+1" +
            	    " where wia_id=@wia_id" +
            	    
            	    " update  nex_wyp_harmonogramSMS set "
            	                                         +"  [hs_status] ='"+st+"'"+
            	                                          ",[hs_datawyslania]='"+daa+"'" +
            	      ",[hs_prob] = [hs_prob]+1" +
            	    " where hs_id+1000000=@wia_id"
            	    
            	    , myConnection2zl3);
                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
                myCommand2zl3.ExecuteNonQuery();
            }
            myConnection2zl3.Close();
		 
		 }  catch(ActionException aex)
           {
                  // In auto mode these provider errors are swallowed silently and the row stays in
                  // the "nowe" list, ready to be retried.
                  if(trybAuto=="")
								{MessageBox.Show(aex.Message);}
           }  catch(ClientException cex)
           {
                   if(trybAuto=="")
								{
								// Authorization failures get a short message. Any other
								// ClientException shows its own text.
								if(cex.Message.Contains("Authorization failed"))
								{MessageBox.Show("błąd autoryzacji");}
								else{MessageBox.Show(cex.Message);}
								}
           } catch(HostException hex)
           {
                
                   if(trybAuto=="")
								{MessageBox.Show(hex.Message);}
           } catch (ProxyException pex)
           {
                 
                   if(trybAuto=="")
								{MessageBox.Show(pex.Message);}
           }    catch(Exception cex)
        {
	 	
												// Only exceptions not caught above arrive here. Both
												// attempt counters are incremented whether or not
												// the SMS itself went out.
												SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
												myConnection2zl3.Open();
													SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set " +
									            	                                         
									            	      " [wia_IloscProb] = [wia_IloscProb]+1" +
									            	    " where wia_id=@wia_id" +
									            	    
									            	    " update  [nex_wyp_harmonogramSMS] set " +
									            	                                         
									            	      " [hs_prob] = [hs_prob]+1" +
									            	    " where hs_id+1000000=@wia_id"
									            	    
									            	    , myConnection2zl3);
									                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
									                myCommand2zl3.ExecuteNonQuery();
												myConnection2zl3.Close();
												// The error is logged to rBlad only in manual mode,
												// so failures in auto mode leave no trace in the
												// form.
												if(trybAuto=="")
												{
												rBlad.Text += "\r\n--Błąd wysyłki SMS - API\r\n" +cex.Message;
												toolTip1.ToolTipTitle = "Błąd SMS";
												toolTip1.ToolTipIcon = ToolTipIcon.Info;
												toolTip1.Show("Błąd wysyłki SMS - API zapisany w zakładce błąd ", label40,label40.Width,0,1000); }
				}
		}
		/// <summary>
		/// Third sender, working through _client with the login and password from the saved
		/// settings. It warns about low credit and long messages, refuses to send when credit is
		/// below the message's part count, and checks each returned item's IsSent flag. Unlike the
		/// other routes, it updates only nex_email_wiadomosci and leaves the schedule table alone.
		/// </summary>
		private void wyslijWezwaniaSMS(DataGridViewRow r, int wyslano)
		{
		
		var temat=r.Cells["temat"].Value.ToString();
		
		string wiadomosc=r.Cells["wia_wiadomosc"].Value.ToString().
		           	 	Replace("{WartoscRazem}",r.Cells["Do zapłaty"].Value.ToString().Replace("\u00A0","")).
		           	 	 	Replace("{WartoscPierwotnaRazem}",r.Cells["wia_dozaplatypierwotna"].Value.ToString()).
		           	 	Replace("{Nr}",r.Cells["wia_id"].Value.ToString()) .
		           	 	Replace("{DataWystawienia}",r.Cells["dodano"].FormattedValue.ToString()) .
		           	 	Replace("{Platnik}",r.Cells["Nazwa"].Value.ToString()) .
		           	 	Replace("{Miasto}",r.Cells["miasto"].Value.ToString()) .
		           	 	Replace("{Ulica}",r.Cells["ulica"].Value.ToString()) 
		           	 	;
		 
            // The registration data is set before GetCredits, so the credit query uses the saved
            // login. It is set again before SendSms.
            _client.RegistrationData = new RegistrationData
            {
                UserName = Properties.Settings.Default.loginSMS,
                Password = Properties.Settings.Default.hasloSMS,
            };

            
	var na=_client.GetCredits() ;

// GetCredits returning -1 is handled as a missing account below. Values from 0 to 100 give the
// low-balance warning, and sending continues.
if(na<=100&&na>-1)
{
	MessageBox.Show("Uwaga niski stan SMS!!!\r\nPozostało : "+na.ToString()+" Pojedynczych SMS\r\nZapraszamy na www.shop.example menu Pakiety SMS\r\nlub tel.: 500 100 200", "Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning);
}
if(na==-1)
{
	MessageBox.Show("Błąd ustawień SMS brak konta\r\nZapraszamy na www.shop.example menu Pakiety SMS\r\nlub tel.: 500 100 200", "Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning);
}

	String recipient= r.Cells["telefon"].Value.ToString().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");
			if (chTestSMS.Checked)
			{
				recipient = textTelSMS.Text.Trim().Replace("-","").Replace(" ","").Replace(" ","").Replace("(","").Replace(")","");
			}

			var message = new SMSItem
			{
				Message = wiadomosc,
				Phone = recipient
			};
			 
			// Messages over 3 parts only trigger a warning, and sending still goes ahead.
			// RetrieveLength is called up to three times on the same text.
			if(Convert.ToInt16(_client.RetrieveLength(message.Message.ToString())) >3)
			{	MessageBox.Show("Uwaga długość wiadomości wygenerowałaby "+_client.RetrieveLength(message.Message.ToString()) +" SMS,\r\n\r\n max długość może generować 3 sms proszę skrócić długość wiadomości i/lub pozbawiśc go polskich znaków\r\npolskie znaki generują dłuższe wiadomości\r\nwięcej info w zakładce Aktualności/Pakiety SMS lub na www.shop.example zakładka Pakiety SMS\r\n\r\n"); }
		    
			// Stops without any database update when credit is smaller than the part count. For
			// example, 2 credits and a 3-part message returns here. A result of -1 from GetCredits
			// also lands here for any message of at least one part.
			if(na<Convert.ToInt16(_client.RetrieveLength(message.Message.ToString()))){	MessageBox.Show("Stan konta za mały do wysłania SMS\r\nZapraszamy na www.shop.example menu Pakiety SMS\r\nlub tel.: 500 100 200", "Uwaga",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;}
            var messages = new List<SMSItem> { message };
				try
				{

				    _client.RegistrationData = new RegistrationData
				    {
				        UserName =Properties.Settings.Default.loginSMS,
				        Password = Properties.Settings.Default.hasloSMS,
				    };
				    // The first returned item with IsSent false adds an attempt, shows a warning
				    // and returns, skipping the sent-marking below.
				    foreach (SMSItem sendedMessage in _client.SendSms(messages))
				    {
				        if (!sendedMessage.IsSent)
				        {
				        	
				        	 {
												SqlConnection myConnection2zl3a = new SqlConnection(ZrobTestConnString());
												myConnection2zl3a.Open();
													SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set " +
									            	                                         
									            	      " [wia_IloscProb] = [wia_IloscProb]+1" +
									            	    " where wia_id=@wia_id", myConnection2zl3a);
									                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
									                myCommand2zl3.ExecuteNonQuery();
												myConnection2zl3a.Close();
				        	 }
				            MessageBox.Show(
				                "Nie udało się wysłać wiadomości",
				                this.Text,
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Warning);
				            return;
				        }
				    }
                    
                    wyslano++;
                    var m = new postep();
                    m.Text = "Wysłano: " + wyslano + " z " + dgvWiadomosciSMS.Rows.Count;
                    btWyslijSMS.Text = wyslano + "/" + dgvWiadomosciSMS.Rows.Count;
                    Refresh();
                    m.lb1.Text = wyslano.ToString();
                    m.lb2.Text = this.dgvWiadomosci.Rows.Count.ToString();
                    if(trybAuto=="")
                    {m.ShowDialog();}
                    
                    		
             		
                    SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
                   		
                    myConnection2zl3.Open();
                    
                     {
                    	DateTime now = DateTime.Now;
                    	string daa= now.ToString("yyyyMMdd");
                    	string st="W";
                    	
                        // Status 'W', date yyyyMMdd and one more attempt, for nex_email_wiadomosci
                        // only.
                        SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set "
                    	                                         +"  [wia_status] ='"+st+"'"+
                    	                                          ",[wia_dataWyslania]='"+daa+"'" +
                    	      ",[wia_IloscProb] = [wia_IloscProb]+1" +
                    	    " where wia_id=@wia_id", myConnection2zl3);
                        myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
                        myCommand2zl3.ExecuteNonQuery();
                    }
                    myConnection2zl3.Close();

				}
				catch (Exception ex)
				{
					// Exceptions from sending, the failure branch or the success update all add
					// one attempt and show the message. A database error inside this catch
					// escapes.
					SqlConnection myConnection2zl3 = new SqlConnection(ZrobTestConnString());
							myConnection2zl3.Open();
								SqlCommand myCommand2zl3 = new SqlCommand("  update  [nex_email_wiadomosci] set " +
				            	                                         
				            	      " [wia_IloscProb] = [wia_IloscProb]+1" +
				            	    " where wia_id=@wia_id", myConnection2zl3);
				                myCommand2zl3.Parameters.AddWithValue("@wia_id", r.Cells["wia_id"].Value.ToString());
				                myCommand2zl3.ExecuteNonQuery();
						myConnection2zl3.Close();
					MessageBox.Show(
						ex.Message,
						this.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
		
		}
		
		
		
		
		
		/// <summary>
		/// Sends every sendable row of the freshly reloaded "nowe" list. Rows with the no-template
		/// subject, the "Brak lub zły tel." marker or an empty phone are skipped. cbCentrumSMS "0"
		/// uses SMSApi and "1" uses the FTP route. With any other text nothing is sent, but the
		/// counter still advances for each eligible row.
		/// </summary>
		void btWyslijSMS_Click(object sender, EventArgs e)
		{
			
			
			var wyslano=0;
			// Reloads before iterating, so rows selected in another view are not what gets sent.
			// The grid always shows new messages here.
			wiadomosciSMS("nowe");
			foreach(DataGridViewRow r in dgvWiadomosciSMS.Rows)
           		{
           		if(r.Cells["temat"].Value.ToString()!="Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana" && r.Cells["telefon"].Value.ToString()!="Brak lub zły tel." && r.Cells["telefon"].Value.ToString()!="")
           		{
           			 if(cbCentrumSMS.Text=="0")
           			{wyslijWezwaniaSMSApi(r,wyslano );}
           			else
           			if(cbCentrumSMS.Text=="1")
           			{wyslijWezwaniaValraNexFtp(r,wyslano );}
				// The count advances even when the send method returned early on error, so
				// progress counts attempted rows rather than delivered ones.
				wyslano++;
				
           		}
           		}
			// Reloads "nowe" so rows marked 'W' drop out of the list.
			WiadomosciFiltrSMS= "nowe";
			wiadomosciSMS(WiadomosciFiltrSMS);
			
			 
			
		}
		
		/// <summary>
		/// Header cells report index -1 and are ignored. The chooser dialog's rodzaj then selects
		/// email or SMS creation for the current header row; any other value does nothing.
		/// </summary>
		void dgvNaglowki_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0&&e.ColumnIndex >= 0 )
			{	
				emailczySMS w = new  emailczySMS();
				w.ShowDialog();
				
				if(w.rodzaj =="email")
				{
				   button3_Click(null,null);
				}
				if(w.rodzaj =="sms")
				{
				   btUtworzSMSjeden_Click(null,null);
				}
				
			}
		}
		/// <summary>
		/// tabelaDokumentowRecznie is true only while the chooser and the chosen creation step run,
		/// and is reset to false afterwards.
		/// </summary>
		void liWypiszZaznaczonym_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			tabelaDokumentowRecznie=true;
			emailczySMS w = new  emailczySMS();
			w.ShowDialog();
			
				if(w.rodzaj =="email")
				{
				   button3_Click(null,null);
				}
				if(w.rodzaj =="sms")
				{
				   btUtworzSMSjeden_Click(null,null);
				}
			tabelaDokumentowRecznie=false;
			
		}
		/// <summary>
		/// Creates an SMS notice for every header row whose Wybrane cell reads "True". Both message
		/// lists are reset to "nowe" afterwards, even when nothing was selected.
		/// </summary>
		void btUtworzSMSzaznaczone_Click(object sender, EventArgs e)
		{
			var iloscZaznaczonych = 0;
			foreach(DataGridViewRow r in dgvNaglowki.Rows)
           {
				if(r.Cells["Wybrane"].Value.ToString()=="True") 
				{dodajWezwanie(r,"sms");
					iloscZaznaczonych++;
					}
				
           }
          if(iloscZaznaczonych ==0)
          {
          	MessageBox.Show("Zaznacz firmy którym wygenerować wezwania");
          }
           WiadomosciFiltr= "nowe";
			wiadomosci(WiadomosciFiltr);
			WiadomosciFiltrSMS= "nowe";
			wiadomosciSMS(WiadomosciFiltrSMS);
		}
		/// <summary>
		/// Builds a preview from the current row, not from the clicked cell index. The preview also
		/// fills {TabelaDokumentow} from wia_dokumenty, which the send methods leave unfilled.
		/// </summary>
		void dgvWiadomosciSMS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			var okno = new Podgląd();
			var temat=dgvWiadomosciSMS.CurrentRow.Cells["wia_wiadomosc"].Value.ToString().
			           	 		Replace("{TabelaDokumentow}",dgvWiadomosciSMS.CurrentRow.Cells["wia_dokumenty"].Value.ToString()).
		           	 			Replace("{WartoscRazem}",dgvWiadomosciSMS.CurrentRow.Cells["Do zapłaty"].Value.ToString().Replace("\u00A0","")).
		           	 			 Replace("{WartoscPierwotnaRazem}",dgvWiadomosciSMS.CurrentRow.Cells["wia_dozaplatypierwotna"].Value.ToString()).
		           	 			Replace("{Nr}",dgvWiadomosciSMS.CurrentRow.Cells["wia_id"].Value.ToString()) .
		           	 			Replace("{DataWystawienia}",dgvWiadomosciSMS.CurrentRow.Cells["dodano"].FormattedValue.ToString()) .
		           	 			Replace("{Platnik}",dgvWiadomosciSMS.CurrentRow.Cells["Nazwa"].Value.ToString()) .
		           	 			Replace("{Miasto}",dgvWiadomosciSMS.CurrentRow.Cells["miasto"].Value.ToString()) .
		           	 			Replace("{Ulica}",dgvWiadomosciSMS.CurrentRow.Cells["ulica"].Value.ToString()) 
			           	 		;
	okno.dokument = temat;
	okno.Text = "Tel: " +dgvWiadomosciSMS.CurrentRow.Cells["telefon"].Value.ToString() + " / Temat: " + dgvWiadomosciSMS.CurrentRow.Cells["temat"].Value.ToString(); 
	okno.ShowDialog();
		}
		void button11_Click(object sender, EventArgs e)
		{
			 WiadomosciFiltrSMS= "nowe";
			wiadomosciSMS(WiadomosciFiltrSMS);
		}
		void button10_Click(object sender, EventArgs e)
		{
			WiadomosciFiltrSMS= "wyslane";
			wiadomosciSMS(WiadomosciFiltrSMS);
		}
		void button9_Click(object sender, EventArgs e)
		{
			WiadomosciFiltrSMS= "all";
			wiadomosciSMS(WiadomosciFiltrSMS);
		}
		void button7_Click(object sender, EventArgs e)
		{
			WiadomosciFiltrSMS= "przyszle";
			wiadomosciSMS(WiadomosciFiltrSMS);
		}
		/// <summary>
		/// Deletes each selected message and its schedule row, using the same hs_id+1000000 match,
		/// with one connection per row. The current filter is then reloaded.
		/// </summary>
		void button12_Click(object sender, EventArgs e)
		{//kasowanie
         
         
         	
                foreach(DataGridViewRow r2 in dgvWiadomosciSMS.Rows)
              {
                  if(r2.Cells["Wybrane"].Value.ToString()=="True") 
                  {
                  	  	SqlConnection cMyConnection2 = new SqlConnection(ZrobTestConnString());
                        
						cMyConnection2.Open();
						
						// Both deletes go in one batch, so the schedule row is removed in the same
						// call as the message.
						SqlCommand cmyCommand2 = new SqlCommand("delete from [nex_email_wiadomosci] where wia_id=@wia_id" +
						
						"  " +
						"delete from [nex_wyp_harmonogramSMS] where hs_id+1000000=@wia_id" +
						"  "
						, cMyConnection2);
						cmyCommand2.Parameters.AddWithValue("@wia_id", r2.Cells["wia_id"].Value.ToString());
						cmyCommand2.ExecuteNonQuery();
						
						cMyConnection2.Close();
						 
                    
                  }
              }
			 
         	
         	wiadomosciSMS(WiadomosciFiltrSMS);
		}
		void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			 
			zaznacz( dgvWiadomosciSMS);
		}
		void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			 
			odznacz( dgvWiadomosciSMS);
		}
		/// <summary>
		/// Sends only rows selected in the "Do wysłania" view, using the same skip rules and route
		/// choice as btWyslijSMS_Click. The grid is not reloaded before the loop, so the send
		/// follows what the user sees.
		/// </summary>
		void btWyslijSMSWybrane_Click(object sender, EventArgs e)
		{
			// Guards against sending from the sent, all or future lists, where the selected rows
			// are not pending messages.
			if(WiadomosciFiltrSMS!= "nowe")
			{
				MessageBox.Show("Przejdź do folderu \"Do wysłania\" i tam zaznacz wiadomości");
				return;
			}
			 
			var wyslano=0;
			
			foreach(DataGridViewRow r in dgvWiadomosciSMS.Rows)
           		{
           		if(r.Cells["Wybrane"].Value.ToString()=="True")
           		{
           		if(r.Cells["temat"].Value.ToString()!="Brak szablonu dla zakresu przeterminowania. Wiadomość nie zostanie wysłana" && r.Cells["telefon"].Value.ToString()!="Brak lub zły tel." && r.Cells["telefon"].Value.ToString()!="")
           		{
           			 if(cbCentrumSMS.Text=="0")
           			{wyslijWezwaniaSMSApi(r,wyslano );}
           			else
           			if(cbCentrumSMS.Text=="1")
           			{wyslijWezwaniaValraNexFtp(r,wyslano );}
				wyslano++;
				
           		}
           		}
				
				
           		}
			WiadomosciFiltrSMS= "nowe";
			wiadomosciSMS(WiadomosciFiltrSMS);
			
			 
			
		}
		/// <summary>
		/// Creates one SMS notice for the current header row and shows the new list.
		/// </summary>
		void btUtworzSMSjeden_Click(object sender, EventArgs e)
		{
			
					dodajWezwanie( dgvNaglowki.CurrentRow, "sms");
					 
					WiadomosciFiltrSMS= "nowe";
					wiadomosciSMS(WiadomosciFiltrSMS);
				
				
		}
		
		 /// <summary>
		 /// Messages appear only while the checkbox is enabled, so changing Checked in code on a
		 /// disabled box stays silent.
		 /// </summary>
		 void chTestSMS_CheckedChanged(object sender, EventArgs e)
		{
		 	 if(chTestSMS.Checked&& chTestSMS.Enabled){MessageBox.Show("Poczta zostanie wysłana tylko do nadawcy na nr: "+textTelSMS.Text);return;}
			 
			 if(!chTestSMS.Checked&& chTestSMS.Enabled){MessageBox.Show(" Poczta zostanie wysłana tylko do wszystkich");return;}
		}
		 
		/// <summary>
		/// Writes to the temp folder with any "\r\n" removed from the name. Encoding "unicode" is
		/// UTF-16 little-endian, and WriteAllText adds its byte order mark. An existing file is
		/// overwritten.
		/// </summary>
		private void zapis(string trescSMS, string plik)
		{
		System.IO.File.WriteAllText(Path.GetTempPath()+ plik.Replace("\r\n",""),trescSMS,System.Text. Encoding.GetEncoding("unicode"));
		}
}
}

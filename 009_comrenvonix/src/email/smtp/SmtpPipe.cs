/*
 * Speaks the client side of SMTP over one line-oriented text connection. The constructor opens the
 * connection, reads the server greeting and sends EHLO. Then send walks one message through MAIL
 * FROM, one RCPT TO per recipient, DATA, the message content and the terminating dot line. Every
 * command writes to the shared textPipe, flushes and calls readStatus, which consumes the whole
 * reply, even a multi-line one, so the next command starts on a fresh reply. The data writers
 * double a leading period so content is not read as the end-of-data marker, and belong between
 * startData and endData; login runs the AUTH LOGIN exchange, close sends QUIT and drops the
 * connection, and main sends two test messages.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
namespace com.renvonix.email.smtp
{
	/// <summary>Sends and receives data over the email server</summary>
	[JavaInterfaces("3;com/renvonix/email/smtp/ISmtpStatus;com/renvonix/email/smtp/ISmtpCommand;com/renvonix/email/smtp/ISmtpAuthentication;")]
	public class SmtpPipe : ISmtpStatus, ISmtpCommand, ISmtpAuthentication
	{
		/// <summary>The default SMTP port is 25</summary>
		public const int DEFAULT_SMTP_PORT = 25;
		
		/// <summary>Start delimiter for an email address</summary>
		private const char EMAIL_START = '<';
		/// <summary>End delimiter for an email address</summary>
		private const char EMAIL_END = '>';
		/// <summary>Terminate the DATA command with this string</summary>
		private const string DATA_TERMINATOR = "\r\n.\r\n";
		
		/// <summary>For basic TCP/IP communication with the server</summary>
		private com.renvonix.net.TextPipe textPipe = null;

		/// <summary>
		/// Create a new SmtpPipe instance and open it. The SMTP server should be
		/// on port 25. Simply send some RFC2822 data to the SMTP server.
		/// </summary>
		/// <param name="server">The name of the SMTP server to connect to</param>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public SmtpPipe(String server)
			: this(server, DEFAULT_SMTP_PORT)
		{
		} //SmtpPipe
		
		/// <summary>
		/// Create a new SmtpPipe instance and open it. You can connect to
		/// an SMTP server on any port for which you have permissions.
		/// Simply send some RFC2822 data to the SMTP server.
		/// </summary>
		/// <param name="server">The name of the SMTP server to connect to</param>
		/// <param name="port">the port value to connect to, normally 25</param>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public SmtpPipe(String server, int port)
		{
			// Creating the TextPipe connects to server on the given port; every other member
			// writes to and reads from this one connection.
			textPipe = new com.renvonix.net.TextPipe(server, port);
			// The server speaks first, so its greeting must be read before EHLO is sent; otherwise
			// the readStatus inside extendedHello would pick up the greeting instead of the EHLO
			// reply.
			int status = readStatus(null);
			// Hello is sent during construction, so a new pipe is ready for login or mailFrom
			// without further setup calls.
			extendedHello();
		} //SmtpPipe
		/// <summary>
		/// Sends a plain-text message and then a multipart message over one connection, to the
		/// address in args[0] through the server named in args[1], with an optional port in
		/// args[2].
		/// </summary>
		public static void main(System.String[] args)
		{
			// Only two or three arguments are accepted; any other count prints the usage line and
			// exits with status 1 before any connection is made.
			if ((args.Length < 2) || (args.Length > 3))
			{
				java.lang.System.err.println("Usage: jview com.renvonix.email.SmtpPipe emailAddress host [port]");
				java.lang.System.exit(1);
			} //if
			
			System.String recipientAddress = args[0];
			System.String serverAddress = args[1];
			int port = DEFAULT_SMTP_PORT;
			if (args.Length == 3)
			{
				port = java.lang.Integer.parseInt(args[2]);
			} //if
			
			SmtpPipe pipe = null;
			try
			{
				// Start the SMTP protocol
				pipe = new SmtpPipe(serverAddress, port);
				
				/* Text part */
				
				// Create a MIME Email
				com.renvonix.email.mime.MimeEmail email = new com.renvonix.email.mime.MimeEmail();
				// The sender entity is built with a null first argument and the name postmaster;
				// mailFrom writes an empty bracketed path whenever an entity reports a null email
				// address.
				email.setSender(new Entity(null, "postmaster"));
				
				// One entity is used both as author and as the only recipient, so the message is
				// delivered back to the address from the command line.
				Entity recipientEntity = new Entity(new EmailAddress(recipientAddress));
				email.setAuthor(recipientEntity);
				email.addRecipient(recipientEntity);
				// Each test message uses a subject that names the kind of body it carries.
				email.setSubject("Content-Type: text/plain");
				
				// Create a plaintext part
				System.Text.StringBuilder bodyText = new System.Text.StringBuilder();
				bodyText.AppendFormat("This is a test message.  Please ignore.");
				
				// The plain-text section wraps the built string and becomes the whole body of the
				// first message.
				com.renvonix.email.mime.PlainTextMimeSection plainTextPart
					= new com.renvonix.email.mime.PlainTextMimeSection(bodyText.ToString());
				
				// Send RFC2822 data
				email.setBody(plainTextPart);
				// send runs the full MAIL FROM, RCPT TO, DATA sequence; the connection stays open
				// afterwards, so the second message can reuse it.
				pipe.send(email);

				/* Multi-part */
				
				email.setSubject("MultiPart/Mixed");
				// The multipart body holds two sections, added below in a fixed order.
				com.renvonix.email.mime.MultiPartMimeSection multiPart
					= new com.renvonix.email.mime.MultiPartMimeSection();
				com.renvonix.email.mime.PlainTextMimeSection plainTextSection
					= new com.renvonix.email.mime.PlainTextMimeSection(
					"This is the plain text section of the body.\nThis is line 2 of the plain text.");
				// An RTF document kept as one literal and handed unchanged to the RTF section; no
				// code here reads or alters its content.
				String rtfStr =
					"{\\rtf1\\ansi\\ansicpg1252\\uc1\\deff0\\stshfdbch0\\stshfloch0\\stshfhich0\\stshfbi0\\deflang1033\\deflangfe1033{\\fonttbl{\\f0\\froman\\fcharset0\\fprq2{\\*\\panose 02020603050405020304}Times New Roman;}{\\f1\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604020202020204}Arial;}\n" +
					"{\\f2\\fmodern\\fcharset0\\fprq1{\\*\\panose 02070309020205020404}Courier New;}{\\f3\\froman\\fcharset2\\fprq2{\\*\\panose 05050102010706020507}Symbol;}{\\f10\\fnil\\fcharset2\\fprq2{\\*\\panose 05000000000000000000}Wingdings;}\n" +
					"{\\f36\\froman\\fcharset238\\fprq2 Times New Roman CE;}{\\f37\\froman\\fcharset204\\fprq2 Times New Roman Cyr;}{\\f39\\froman\\fcharset161\\fprq2 Times New Roman Greek;}{\\f40\\froman\\fcharset162\\fprq2 Times New Roman Tur;}\n" +
					"{\\f41\\froman\\fcharset177\\fprq2 Times New Roman (Hebrew);}{\\f42\\froman\\fcharset178\\fprq2 Times New Roman (Arabic);}{\\f43\\froman\\fcharset186\\fprq2 Times New Roman Baltic;}{\\f44\\froman\\fcharset163\\fprq2 Times New Roman (Vietnamese);}\n" +
					"{\\f46\\fswiss\\fcharset238\\fprq2 Arial CE;}{\\f47\\fswiss\\fcharset204\\fprq2 Arial Cyr;}{\\f49\\fswiss\\fcharset161\\fprq2 Arial Greek;}{\\f50\\fswiss\\fcharset162\\fprq2 Arial Tur;}{\\f51\\fswiss\\fcharset177\\fprq2 Arial (Hebrew);}\n" +
					"{\\f52\\fswiss\\fcharset178\\fprq2 Arial (Arabic);}{\\f53\\fswiss\\fcharset186\\fprq2 Arial Baltic;}{\\f54\\fswiss\\fcharset163\\fprq2 Arial (Vietnamese);}{\\f56\\fmodern\\fcharset238\\fprq1 Courier New CE;}{\\f57\\fmodern\\fcharset204\\fprq1 Courier New Cyr;}\n" +
					"{\\f59\\fmodern\\fcharset161\\fprq1 Courier New Greek;}{\\f60\\fmodern\\fcharset162\\fprq1 Courier New Tur;}{\\f61\\fmodern\\fcharset177\\fprq1 Courier New (Hebrew);}{\\f62\\fmodern\\fcharset178\\fprq1 Courier New (Arabic);}\n" +
					"{\\f63\\fmodern\\fcharset186\\fprq1 Courier New Baltic;}{\\f64\\fmodern\\fcharset163\\fprq1 Courier New (Vietnamese);}}{\\colortbl;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red0\\green255\\blue255;\\red0\\green255\\blue0;\\red255\\green0\\blue255;\\red255\\green0\\blue0;\n" +
					"\\red255\\green255\\blue0;\\red255\\green255\\blue255;\\red0\\green0\\blue128;\\red0\\green128\\blue128;\\red0\\green128\\blue0;\\red128\\green0\\blue128;\\red128\\green0\\blue0;\\red128\\green128\\blue0;\\red128\\green128\\blue128;\\red192\\green192\\blue192;\\red51\\green153\\blue102;\n" +
					"\\red255\\green102\\blue0;}{\\stylesheet{\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs24\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \\snext0 Normal;}{\\s1\\ql \\fi-432\\li432\\ri0\\sb240\\sa60\\keepn\\widctlpar\n" +
					"\\jclisttab\\tx432\\aspalpha\\aspnum\\faauto\\ls4\\outlinelevel0\\adjustright\\rin0\\lin432\\itap0 \\b\\f1\\fs32\\lang1033\\langfe1033\\kerning32\\cgrid\\langnp1033\\langfenp1033 \\sbasedon0 \\snext15 heading 1;}{\\s2\\ql \\fi-576\\li576\\ri0\\sb240\\sa60\\keepn\\widctlpar\n" +
					"\\tx720\\aspalpha\\aspnum\\faauto\\ls5\\ilvl1\\outlinelevel1\\adjustright\\rin0\\lin576\\itap0 \\b\\i\\f1\\fs28\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \\sbasedon0 \\snext15 heading 2;}{\\s3\\ql \\fi-720\\li720\\ri0\\sb240\\sa60\\keepn\\widctlpar\n" +
					"\\jclisttab\\tx720\\aspalpha\\aspnum\\faauto\\ls6\\ilvl2\\outlinelevel2\\adjustright\\rin0\\lin720\\itap0 \\b\\f1\\fs26\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \\sbasedon0 \\snext15 heading 3;}{\n" +
					"\\s4\\ql \\li0\\ri0\\sb240\\sa60\\keepn\\widctlpar\\aspalpha\\aspnum\\faauto\\outlinelevel3\\adjustright\\rin0\\lin0\\itap0 \\b\\fs28\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \\sbasedon0 \\snext15 heading 4;}{\\*\\cs10 \\additive \\ssemihidden Default Paragraph Font;}\n" +
					"{\\*\\ts11\\tsrowd\\trftsWidthB3\\trpaddl108\\trpaddr108\\trpaddfl3\\trpaddft3\\trpaddfb3\\trpaddfr3\\trcbpat1\\trcfpat1\\tscellwidthfts0\\tsvertalt\\tsbrdrt\\tsbrdrl\\tsbrdrb\\tsbrdrr\\tsbrdrdgl\\tsbrdrdgr\\tsbrdrh\\tsbrdrv \n" +
					"\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs20\\lang1024\\langfe1024\\cgrid\\langnp1024\\langfenp1024 \\snext11 \\ssemihidden Normal Table;}{\\s15\\ql \\li0\\ri0\\sa120\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \n" +
					"\\fs24\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \\sbasedon0 \\snext15 Body Text;}{\\s16\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\f2\\fs20\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 \n" +
					"\\sbasedon0 \\snext16 \\styrsid13515157 Plain Text;}{\\*\\cs17 \\additive \\ul\\cf2 \\sbasedon10 \\styrsid6844889 Hyperlink;}}{\\*\\listtable{\\list\\listtemplateid-1282089852{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\n" +
					"\\levelindent0{\\leveltext\\'01\\'00;}{\\levelnumbers\\'01;}\\s1\\fi-432\\li432\\jclisttab\\tx432\\lin432 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0{\\leveltext\\'03\\'00.\\'01;}{\\levelnumbers\\'01\\'03;}\\s2\n" +
					"\\fi-576\\li576\\jclisttab\\tx576\\lin576 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0{\\leveltext\\'05\\'00.\\'01.\\'02;}{\\levelnumbers\\'01\\'03\\'05;}\\s3\\fi-720\\li720\\jclisttab\\tx720\\lin720 }{\\listlevel\n" +
					"\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0{\\leveltext\\'07\\'00.\\'01.\\'02.\\'03;}{\\levelnumbers\\'01\\'03\\'05\\'07;}\\fi-864\\li864\\jclisttab\\tx864\\lin864 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\n" +
					"\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0{\\leveltext\\'09\\'00.\\'01.\\'02.\\'03.\\'04;}{\\levelnumbers\\'01\\'03\\'05\\'07\\'09;}\\fi-1008\\li1008\\jclisttab\\tx1008\\lin1008 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\n" +
					"\\levelspace0\\levelindent0{\\leveltext\\'0b\\'00.\\'01.\\'02.\\'03.\\'04.\\'05;}{\\levelnumbers\\'01\\'03\\'05\\'07\\'09\\'0b;}\\fi-1152\\li1152\\jclisttab\\tx1152\\lin1152 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\n" +
					"\\levelindent0{\\leveltext\\'0d\\'00.\\'01.\\'02.\\'03.\\'04.\\'05.\\'06;}{\\levelnumbers\\'01\\'03\\'05\\'07\\'09\\'0b\\'0d;}\\fi-1296\\li1296\\jclisttab\\tx1296\\lin1296 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0\n" +
					"{\\leveltext\\'0f\\'00.\\'01.\\'02.\\'03.\\'04.\\'05.\\'06.\\'07;}{\\levelnumbers\\'01\\'03\\'05\\'07\\'09\\'0b\\'0d\\'0f;}\\fi-1440\\li1440\\jclisttab\\tx1440\\lin1440 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace0\\levelindent0\n" +
					"{\\leveltext\\'11\\'00.\\'01.\\'02.\\'03.\\'04.\\'05.\\'06.\\'07.\\'08;}{\\levelnumbers\\'01\\'03\\'05\\'07\\'09\\'0b\\'0d\\'0f\\'11;}\\fi-1584\\li1584\\jclisttab\\tx1584\\lin1584 }{\\listname ;}\\listid1110927183}{\\list\\listtemplateid-232365714\\listhybrid{\\listlevel\\levelnfc23\n" +
					"\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698689\\'01\\u-3913 ?;}{\\levelnumbers;}\\f3\\fbias0 \\fi-360\\li720\\jclisttab\\tx720\\lin720 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\n" +
					"\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698691\\'01o;}{\\levelnumbers;}\\f2\\fbias0 \\fi-360\\li1440\\jclisttab\\tx1440\\lin1440 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\n" +
					"\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698693\\'01\\u-3929 ?;}{\\levelnumbers;}\\f10\\fbias0 \\fi-360\\li2160\\jclisttab\\tx2160\\lin2160 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0\n" +
					"{\\leveltext\\leveltemplateid67698689\\'01\\u-3913 ?;}{\\levelnumbers;}\\f3\\fbias0 \\fi-360\\li2880\\jclisttab\\tx2880\\lin2880 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\n" +
					"\\leveltemplateid67698691\\'01o;}{\\levelnumbers;}\\f2\\fbias0 \\fi-360\\li3600\\jclisttab\\tx3600\\lin3600 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698693\n" +
					"\\'01\\u-3929 ?;}{\\levelnumbers;}\\f10\\fbias0 \\fi-360\\li4320\\jclisttab\\tx4320\\lin4320 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698689\\'01\\u-3913 ?;}{\\levelnumbers\n" +
					";}\\f3\\fbias0 \\fi-360\\li5040\\jclisttab\\tx5040\\lin5040 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698691\\'01o;}{\\levelnumbers;}\\f2\\fbias0 \\fi-360\\li5760\n" +
					"\\jclisttab\\tx5760\\lin5760 }{\\listlevel\\levelnfc23\\levelnfcn23\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698693\\'01\\u-3929 ?;}{\\levelnumbers;}\\f10\\fbias0 \\fi-360\\li6480\\jclisttab\\tx6480\\lin6480 }\n" +
					"{\\listname ;}\\listid1747148619}{\\list\\listtemplateid-2050356914\\listhybrid{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698703\\'02\\'00.;}{\\levelnumbers\\'01;}\n" +
					"\\fi-360\\li720\\jclisttab\\tx720\\lin720 }{\\listlevel\\levelnfc4\\levelnfcn4\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698713\\'02\\'01.;}{\\levelnumbers\\'01;}\\fi-360\\li1440\\jclisttab\\tx1440\\lin1440 }\n" +
					"{\\listlevel\\levelnfc2\\levelnfcn2\\leveljc2\\leveljcn2\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698715\\'02\\'02.;}{\\levelnumbers\\'01;}\\fi-180\\li2160\\jclisttab\\tx2160\\lin2160 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\n" +
					"\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698703\\'02\\'03.;}{\\levelnumbers\\'01;}\\fi-360\\li2880\\jclisttab\\tx2880\\lin2880 }{\\listlevel\\levelnfc4\\levelnfcn4\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\n" +
					"\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698713\\'02\\'04.;}{\\levelnumbers\\'01;}\\fi-360\\li3600\\jclisttab\\tx3600\\lin3600 }{\\listlevel\\levelnfc2\\levelnfcn2\\leveljc2\\leveljcn2\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\n" +
					"\\leveltemplateid67698715\\'02\\'05.;}{\\levelnumbers\\'01;}\\fi-180\\li4320\\jclisttab\\tx4320\\lin4320 }{\\listlevel\\levelnfc0\\levelnfcn0\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698703\n" +
					"\\'02\\'06.;}{\\levelnumbers\\'01;}\\fi-360\\li5040\\jclisttab\\tx5040\\lin5040 }{\\listlevel\\levelnfc4\\levelnfcn4\\leveljc0\\leveljcn0\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698713\\'02\\'07.;}{\\levelnumbers\\'01;}\n" +
					"\\fi-360\\li5760\\jclisttab\\tx5760\\lin5760 }{\\listlevel\\levelnfc2\\levelnfcn2\\leveljc2\\leveljcn2\\levelfollow0\\levelstartat1\\levelspace360\\levelindent0{\\leveltext\\leveltemplateid67698715\\'02\\'08.;}{\\levelnumbers\\'01;}\\fi-180\\li6480\\jclisttab\\tx6480\\lin6480 }\n" +
					"{\\listname ;}\\listid1802141108}}{\\*\\listoverridetable{\\listoverride\\listid1110927183\\listoverridecount0\\ls1}{\\listoverride\\listid1110927183\\listoverridecount0\\ls2}{\\listoverride\\listid1110927183\\listoverridecount0\\ls3}{\\listoverride\\listid1110927183\n" +
					"\\listoverridecount0\\ls4}{\\listoverride\\listid1110927183\\listoverridecount0\\ls5}{\\listoverride\\listid1110927183\\listoverridecount0\\ls6}{\\listoverride\\listid1747148619\\listoverridecount0\\ls7}{\\listoverride\\listid1802141108\\listoverridecount0\\ls8}}\n" +
					"{\\*\\rsidtbl \\rsid1259974\\rsid2690396\\rsid3223396\\rsid6844889\\rsid8068140\\rsid9135133\\rsid9896985\\rsid11690463\\rsid13183440\\rsid13515157\\rsid14946395}{\\*\\generator Microsoft Word 10.0.2627;}{\\info{\\title Bold}{\\author Jane Q. Sample}\n" +
					"{\\operator Jane Q. Sample}{\\creatim\\yr2003\\mo4\\dy7\\hr11\\min57}{\\revtim\\yr2003\\mo4\\dy7\\hr14\\min38}{\\version11}{\\edmins14}{\\nofpages1}{\\nofwords46}{\\nofchars268}{\\*\\company Renvonix Incorporated}{\\nofcharsws313}{\\vern16437}}\\margl1319\\margr1319 \n" +
					"\\widowctrl\\ftnbj\\aenddoc\\noxlattoyen\\expshrtn\\noultrlspc\\dntblnsbdb\\nospaceforul\\hyphcaps0\\formshade\\horzdoc\\dgmargin\\dghspace180\\dgvspace180\\dghorigin1701\\dgvorigin1984\\dghshow1\\dgvshow1\n" +
					"\\jexpand\\viewkind4\\viewscale100\\pgbrdrhead\\pgbrdrfoot\\splytwnine\\ftnlytwnine\\htmautsp\\nolnhtadjtbl\\useltbaln\\alntblind\\lytcalctblwd\\lyttblrtgr\\lnbrkrule\\rsidroot13515157 \\fet0\\sectd \\linex0\\endnhere\\sectlinegrid360\\sectdefaultcl\\sectrsid13515157\\sftnbj \n" +
					"{\\*\\pnseclvl1\\pnucrm\\pnstart1\\pnindent720\\pnhang {\\pntxta .}}{\\*\\pnseclvl2\\pnucltr\\pnstart1\\pnindent720\\pnhang {\\pntxta .}}{\\*\\pnseclvl3\\pndec\\pnstart1\\pnindent720\\pnhang {\\pntxta .}}{\\*\\pnseclvl4\\pnlcltr\\pnstart1\\pnindent720\\pnhang {\\pntxta )}}\n" +
					"{\\*\\pnseclvl5\\pndec\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl6\\pnlcltr\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl7\\pnlcrm\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl8\n" +
					"\\pnlcltr\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl9\\pnlcrm\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}\\pard\\plain \\s16\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid13515157 \n" +
					"\\f2\\fs20\\lang1033\\langfe1033\\cgrid\\langnp1033\\langfenp1033 {\\b\\insrsid13183440\\charrsid2690396 Bold\n" +
					"\\par }{\\i\\insrsid13183440\\charrsid2690396 Italic\n" +
					"\\par }{\\ul\\insrsid13183440\\charrsid2690396 Underline\n" +
					"\\par }{\\insrsid13183440 Mixed }{\\b\\insrsid13183440\\charrsid13183440 bold }{\\b\\i\\insrsid13183440\\charrsid13183440 italic }{\\b\\i\\ul\\insrsid13183440\\charrsid13183440 and un}{\\i\\ul\\insrsid13183440\\charrsid13183440 der}{\\ul\\insrsid13183440\\charrsid13183440 li}{\n" +
					"\\insrsid13183440 ne\n" +
					"\\par Left\n" +
					"\\par }\\pard \\s16\\qc \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid13183440 {\\insrsid13183440 Center\n" +
					"\\par }\\pard \\s16\\qr \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid13183440 {\\insrsid13183440 Right\n" +
					"\\par }\\pard \\s16\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid13515157 {\\cf6\\insrsid13183440\\charrsid13183440 Red}{\\insrsid13183440  }{\\cf2\\insrsid13183440\\charrsid13183440 Blue}{\\insrsid13183440  }{\n" +
					"\\cf17\\insrsid13183440\\charrsid13183440 Green}{\\insrsid13183440 \n" +
					"\\par x2\n" +
					"\\par superscript}{\\super\\insrsid13183440 2\n" +
					"\\par }{\\insrsid13183440 subscript}{\\sub\\insrsid13183440 t\n" +
					"\\par }{\\strike\\insrsid13183440\\charrsid13183440 strikethrough\n" +
					"\\par }{\\striked1\\insrsid13183440\\charrsid13183440 double strikethrough\n" +
					"\\par }{\\f1\\insrsid9135133\\charrsid9135133 Arial 10 pt}{\\f1\\insrsid13183440\\charrsid9135133 \n" +
					"\\par }{\\cf18\\highlight7\\insrsid8068140 red}{\\cf18\\highlight7\\insrsid8068140\\charrsid8068140  foreground }{\\cf18\\highlight7\\insrsid8068140 yellow }{\\cf18\\highlight7\\insrsid8068140\\charrsid8068140 background}{\\cf18\\insrsid9135133 \n" +
					"\\par }{\\chbrdr\\brdrs\\brdrw10 \\insrsid1259974\\charrsid1259974 outside border}{\\insrsid14946395  \n" +
					"\\par }{\\field{\\*\\fldinst {\\insrsid6844889  HYPERLINK \"http://msdn.microsoft.com\" }{\\insrsid9896985 {\\*\\datafield \n" +
					"00d0c9ea79f9bace118c8200aa004ba90b0200000003000000e0c9ea79f9bace118c8200aa004ba90b3600000068007400740070003a002f002f006d00730064006e002e006d006900630072006f0073006f00660074002e0063006f006d002f000000}}}{\\fldrslt {\n" +
					"\\cs17\\ul\\cf2\\insrsid6844889\\charrsid6844889 msdn}}}{\\insrsid14946395 \n" +
					"\\par {\\listtext\\pard\\plain\\s16 \\f3\\fs20\\insrsid9896985 \\loch\\af3\\dbch\\af0\\hich\\f3 \\'b7\\tab}}\\pard \\s16\\ql \\fi-360\\li720\\ri0\\widctlpar\\jclisttab\\tx720\\aspalpha\\aspnum\\faauto\\ls7\\adjustright\\rin0\\lin720\\itap0\\pararsid9896985 {\\insrsid9896985 Bullet 1}{\n" +
					"\\insrsid6844889 \n" +
					"\\par {\\listtext\\pard\\plain\\s16 \\f3\\fs20\\insrsid9896985 \\loch\\af3\\dbch\\af0\\hich\\f3 \\'b7\\tab}}{\\insrsid9896985 Bullet 2\n" +
					"\\par }\\pard \\s16\\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid9896985 {\\insrsid9896985 \n" +
					"\\par }\\pard \\s16\\ql \\li360\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin360\\itap0\\pararsid9896985 {\\insrsid9896985 Indent 1\n" +
					"\\par }\\pard \\s16\\ql \\li720\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin720\\itap0\\pararsid9896985 {\\insrsid9896985 Indent 2\n" +
					"\\par \n" +
					"\\par {\\listtext\\pard\\plain\\s16 \\f2\\fs20\\insrsid9896985 \\hich\\af2\\dbch\\af0\\loch\\f2 1.\\tab}}\\pard \\s16\\ql \\fi-360\\li720\\ri0\\widctlpar\\jclisttab\\tx720\\aspalpha\\aspnum\\faauto\\ls8\\adjustright\\rin0\\lin720\\itap0\\pararsid9896985 {\\insrsid9896985 Number 1\n" +
					"\\par {\\listtext\\pard\\plain\\s16 \\f2\\fs20\\insrsid9896985 \\hich\\af2\\dbch\\af0\\loch\\f2 2.\\tab}Number 2}{\\insrsid9896985\\charrsid11690463 \n" +
					"\\par }}";
				com.renvonix.email.mime.RtfMimeSection rtfSection
					= new com.renvonix.email.mime.RtfMimeSection(rtfStr);
				// Plain text is added before RTF, so that is the order the sections take inside
				// the multipart body.
				multiPart.addSection(plainTextSection);
				multiPart.addSection(rtfSection);
				// Only subject and body are replaced on the same MimeEmail, so the sender, author
				// and recipient set for the first message carry over.
				email.setBody(multiPart);
				// Second send over the same connection, starting again from MAIL FROM.
				pipe.send(email);
			}
			catch (System.Exception lastException)
			{
				// Any failure, such as a rejected command or an I/O error, is converted to a Java
				// Throwable so its stack trace can be printed; main then returns without
				// rethrowing.
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(lastException);
				e.printStackTrace();
			}
		} //main

		/// <summary>
		/// Issue the QUIT command, and close the pipe.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void close()
		{
			// QUIT is attempted first, and any failure while writing it is caught so that the
			// connection is still closed below.
			try
			{
				textPipe.writeln("QUIT");
			}
			catch (System.Exception lastException)
			{
				System.Exception e = lastException;
			}

			// Closing runs even if QUIT failed, and its own failure is caught too, so neither step
			// makes close throw.
			try
			{
				textPipe.close();
			}
			catch (System.Exception lastException1)
			{
				System.Exception e = lastException1;
			}

			// Dropping the reference means any later command on this instance fails, since every
			// method goes through textPipe.
			textPipe = null;
		} //close

		/// <summary>Send an email</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void send(com.renvonix.email.mime.MimeEmail email)
		{
			// Send the sender
			mailFrom(email.getSender());
			// Envelope commands must all come before DATA: the sender first, then every To, Cc and
			// Bcc recipient, each sent as its own RCPT TO.
			java.util.Enumeration e;
			// Add all the recipients
			e = email.recipients();
			// Each addRecipient call waits for the server's reply and throws on a non-2xx status,
			// which ends send before DATA is ever issued.
			while (e.hasMoreElements() == true)
			{
				addRecipient((Entity) e.nextElement());
			} //while
			
			// Add all the copy recipients
			e = email.copyRecipients();
			while (e.hasMoreElements() == true)
			{
				addRecipient((Entity) e.nextElement());
			} //while
			
			// Blind-copy recipients get an RCPT TO like the others, so the server delivers the
			// message to them as well.
			e = email.blindCopyRecipients();
			while (e.hasMoreElements() == true)
			{
				addRecipient((Entity) e.nextElement());
			} //while
			
			// Sent the email's RFC (or MIME) data
			startData();
			// The email is handed this pipe and writes its headers and body through it while the
			// DATA phase is open.
			email.write(this);
			// Writes the terminating dot line and reads the server's final reply to the message.
			endData();
		} //send

		/// <summary>
		/// Possibly authenticate the user before sending the data.
		/// ESMTP AUTH command.  The email client sends the LOGIN command,
		/// followed by a Base64 encoded name and password, which identify
		/// the user account.
		/// </summary>
		[JavaThrownExceptions("2;com/renvonix/email/smtp/SmtpException;java/io/IOException;")]
		public virtual void login(String userName, String password)
		{
			// Both credentials are Base64-encoded up front, because AUTH LOGIN sends each of them
			// as an encoded line.
			String b64UserName = com.renvonix.utils.Base64.encode(userName);
			String b64Password = com.renvonix.utils.Base64.encode(password);
			
			// AUTH LOGIN <base-64-encoded-username> if successful +base-64-encoded-challenge-from-server(may be empty) else error-code<space>comment
			textPipe.write("AUTH");
			// Together with the lines around it this produces the single command line AUTH LOGIN;
			// the flush below pushes it out before the reply is awaited.
			textPipe.write(' ');
			textPipe.writeln("LOGIN");
			textPipe.flush();
			
			// One vector collects the text of each reply; it is cleared before every later step,
			// so it only ever holds the current reply.
			java.util.Vector lines = new java.util.Vector();
			int status = readStatus(lines);
			// 334 is the server's prompt to continue; any other code, for example a 5xx refusal,
			// throws SmtpException carrying that status.
			if (status != 334)
			{
				// 334 VXNlcm5hbWU6 - base64 encoded string for 'Username' - response from server
				throw new SmtpException(status, "CORE_EMAIL_SERVER_AUTHENTICA", true);
			} //if
			
			lines.removeAllElements();
			// The encoded user name goes on its own line as the answer to the first prompt.
			textPipe.writeln(b64UserName);
			textPipe.flush();
			status = readStatus(lines);
			// A second 334 prompt is required before the password is sent; anything else ends the
			// exchange with an exception.
			if (status != 334)
			{
				// 334 UGFzc3dvcmQ6 - base64 encoded string for 'Password' - Server
				throw new SmtpException(status, "CORE_EMAIL_SERVER_AUTHENTICA_2", true);
			} //if
			
			lines.removeAllElements();
			// <base-64-encoded-password>
			textPipe.writeln(b64Password);
			textPipe.flush();
			// Only 235 counts as success; a reply such as 535 throws SmtpException carrying 535.
			status = readStatus(lines);
			if (status != 235)
			{
				// Error
				// 235 ... authentication succeeded
				// 535 ... you screwed up
				throw new SmtpException(status, "CORE_EMAIL_SERVER_AUTHENTICA_2", true);
			} //if
		} //login

		/// <summary>
		/// Write data to the SMTP server.  If the string begins with a period
		/// the period must be doubled to prevent the server from
		/// terminating the DATA command.  This method should only be
		/// called after startData.  Ending data is handled by
		/// the method endData.
		/// </summary>
		/// <param name="data">The string for the data part of the email</param>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeData(String data)
		{
			// atBeginning is true at the start of the string and right after each CR LF pair,
			// marking the spots where a period would open an SMTP line.
			bool atBeginning = true;
			// previousChar lets a LF count as a line end only when it directly follows a CR; a
			// lone LF does not start a new line here.
			char previousChar = '\0';
			for (int i = 0; i < data.Length; i += 1)
			{
				char ch = data[i];
				// A period at a line start is written twice, so a, CR, LF, .b goes out as a, CR,
				// LF, ..b and the server strips one; only the first period is doubled, so ..x at
				// the start becomes ...x.
				if (ch == '.' && atBeginning != false)
				{
					atBeginning = false;
					textPipe.write('.'); //Add an extra dot
				}
				else if (ch == '\n' && previousChar == '\r')
				{
					// The LF that completes a CR LF pair makes the next character a line start.
					atBeginning = true;
				}
				else
				{
					// Any other character, a CR included, ends the line-start state.
					atBeginning = false;
				} //if
				
				// Every input character is written exactly once, after any extra period.
				textPipe.write(ch);
				previousChar = ch;
			} //for
		} //writeData

		/// <summary>
		/// Write a blank line to the SMTP server.
		/// This method should only be called after startData.
		/// Ending data is handled by
		/// the method endData.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeDataLine()
		{
			// Writes only a line ending, giving an empty line in the data.
			textPipe.writeln();
		} //writeDataLine

		/// <summary>
		/// Write a line of data to the SMTP server.
		/// This method should only be called after startData.
		/// Ending data is handled by
		/// the method endData.
		/// </summary>
		/// <param name="dataLine">The strings for one data line</param>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeDataLine(String dataLine)
		{
			// Null or empty input writes nothing at all, not even a line ending; the no-argument
			// overload is the way to write a blank line.
			if (dataLine != null && dataLine.Length > 0)
			{
				// Only the first character is checked because this method writes exactly one line;
				// for example .x goes out as ..x.
				if (dataLine[0] == '.')
				{
					textPipe.write('.'); //Add an extra dot
				}
				// writeln adds the line ending after the text.
				textPipe.writeln(dataLine);
			}
		} //writeDataLine

		//
		// Internal implementations of the ISmtpCommands interface
		//
		/// <summary>
		/// A modern extended SMTP hello sequence.
		/// https://tools.ietf.org/html/rfc2821
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual void extendedHello()
		{
			// Sends EHLO followed by this machine's computer name as the client's identification.
			textPipe.write("EHLO");
			textPipe.write(' ');
			String domainName = SystemInformation.getComputerName();
			textPipe.writeln(domainName);
			textPipe.flush();
			
			// The EHLO reply can span several lines listing server extensions; readStatus collects
			// them into lines and consumes the whole reply so the next command reads only its own
			// response.
			java.util.Vector lines = new java.util.Vector();
			int status = readStatus(lines);
		}

		/// <summary>The "From" person of the email</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual void mailFrom(Entity entity)
		{
			textPipe.write("MAIL FROM:");
			if (entity.getEmailAddress() != null)
			{
				writeEmailAddress(entity.getEmailAddress());
			}
			else
			{
				// With no address the reverse path is written as an empty pair of angle brackets,
				// the SMTP form for a null sender.
				textPipe.write(EMAIL_START);
				textPipe.write(EMAIL_END);
			}
			// The line ending is written here because none of the address writes adds one.
			textPipe.write("\r\n");
			textPipe.flush();
			int status = readStatus(null);
			// Integer division keeps only the reply class: 250 gives 2 and passes, while 550 gives
			// 5 and throws IOException.
			if (status / 100 != 2)
			{
				throw new java.io.IOException("MAIL FROM rejected with status " + status);
			} //if
		} //mailFrom

		/// <summary>
		/// The TO: people send email directly to this email account.
		/// This method can be called more than once to add more people.
		/// </summary>
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void addRecipient(Entity entity)
		{
			// Same shape as mailFrom, but the address is written unconditionally, so a recipient
			// entity without an email address fails inside writeEmailAddress.
			textPipe.write("RCPT TO:");
			writeEmailAddress(entity.getEmailAddress());
			textPipe.write("\r\n");
			textPipe.flush();
			int status = readStatus(null);
			// Each recipient is accepted or rejected on its own; the first non-2xx reply throws
			// and leaves the remaining recipients unsent.
			if (status / 100 != 2)
			{
				throw new java.io.IOException("RCPT TO rejected with status " + status);
			} //if
		} //addRecipient

		//
		// Extra public methods
		//
		/// <summary>
		/// Start the RFC header section and the body section of the email.
		/// After sending the data, the endData method must be called
		/// to tell the SMTP server the email is complete.
		/// </summary>
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void startData()
		{
			// Called by send only after the sender and all recipients have been accepted.
			textPipe.writeln("DATA");
			textPipe.flush();
			int status = readStatus(null);
			// Only 354, the server's go-ahead for message content, lets writing continue; a code
			// such as 554 throws before any content is sent.
			if (status != 354)
			{
				throw new java.io.IOException("DATA rejected with status " + status);
			} //if
		} //startData

		//
		// Implementations of an IP connection data pipe.
		//
		/// <summary>The last send must terminate the data in the email</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual void endData()
		{
			// The terminator is a CR LF, a line holding only a period, then a final CR LF, which
			// is why the data writers double a leading period in content lines.
			textPipe.write(DATA_TERMINATOR);
			textPipe.flush();
			// Reads the server's reply to the finished message so the connection is ready for the
			// next command.
			int status = readStatus(null);
		} //endData

		/// <summary>Write the STMP email address for a person</summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual void writeEmailAddress(EmailAddress emailAddress)
		{
			textPipe.write(EMAIL_START);
			textPipe.write(emailAddress.ToString());
			textPipe.write(EMAIL_END);
		} //writeEmailAddress

		/// <summary>
		/// Read a complete SMTP response.  The response might contain
		/// more than one line from the SMTP server.  The first line
		/// contains the status code.
		/// </summary>
		/// <param name="linesOut">Each line will be added to the Vector</param>
		/// <returns>An SMTP response code (abc.xyz.ijk)</returns>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual int readStatus(java.util.Vector linesOut)
		{
			// rootCode stays 0 until the first usable line supplies the three-digit code; codes on
			// later lines are never parsed, so the first line's code is the one returned.
			int rootCode = 0; //"220 Exchange2010SP3 (10.2.342.4) server ready to take messages"
			//Multiple lines: https://tools.ietf.org/html/rfc2821
			//Example two lines: 220-Exchange2010SP3 (10.2.342.4) server ready to take messages
			//                   220
			for ( ; ; )
			{
				String line = textPipe.readln();
				// Null lines and lines of two characters or fewer are skipped without being
				// recorded, and the loop reads again.
				if (line == null || line.Length <= 2)
				{
					continue;
				} //if
				//Get status code
				if (rootCode == 0)
				{
					// The first three characters are parsed as the code, for example 250 from
					// 250-SIZE; a non-numeric start makes parseInt throw.
					String sCode = line.Substring(0, (3)- (0));
					rootCode = java.lang.Integer.parseInt(sCode);
				} //if
				
				if (linesOut != null)
				{
					// Keeps the text after the code and its separator, for example OK from 250 OK;
					// a bare 250 adds an empty string.
					String subLine = line.Length >= 4 ? line.Substring(4) : "";
					linesOut.addElement(subLine);
				} //if
				
				// If a space or no character follows the status code, then
				// we are at the end
				if (line.Length < 4 || line[3] != '-')
				{
					// A fourth character other than a dash, or no fourth character, marks the last
					// line. For example 250-first adds first and keeps reading, then 250 OK adds
					// OK and stops, and 250 is returned.
					break;
				} //if
			} //for
			return rootCode;
		} //readStatus
	} //SmtpPipe
}

/*
 * Builds and sends one HTML notification email per call, showing a visitor's name, address,
 * subject and message. The single static method takes those values plus an optional destination
 * address and first picks the recipient. It then sets the headers, fills a fixed HTML template by
 * plain text substitution, and hands the result to an SmtpClient that signs in with credentials
 * read from the application settings. Control runs straight through with no branches after the
 * recipient choice. Nothing is kept between calls, and any failure surfaces to the caller as an
 * exception.
 */
using FastMember;
using System;
using System.Linq.Expressions;
using System.Net;
using System.Net.Mail;

namespace Nova.Models
{
    /// <summary>
    /// Has no fields and only one static method, so it is never instantiated and separate calls
    /// share no state; concurrent calls each build their own MailMessage and SmtpClient and cannot
    /// see each other's data.
    /// </summary>
    public class SendMail
    {
        /// <summary>
        /// Sends the visitor's message as an HTML email and returns only after the SMTP exchange
        /// ends. fname and lname are joined into the sender line of the body. email becomes both
        /// the From header and the Email line. subject fills the Subject header and the body
        /// heading, and message fills the body paragraph. directorio, when it holds at least one
        /// character, picks the recipient. There is no return value and no try/catch, so a
        /// malformed address rejected by MailAddress, or a send failure raised by SmtpClient,
        /// propagates to the caller, who must handle it.
        /// </summary>
        public static void Paramether(string fname, string lname, string email, string subject, string message, string directorio)
        {

            // A fresh message for each call; From, To, Subject, IsBodyHtml and Body are filled
            // step by step, and all of them must be set before the single Send at the end of the
            // method, which reads them only then.
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(email);
           
            // Chooses the recipient, evaluating left to right. For directorio null, null != "" is
            // true but null != null is false, so the else branch runs; for "" the first test
            // already fails. Only a string with at least one character takes the first branch, so
            // a whitespace-only value is passed on to MailAddress as it is.
            // string.IsNullOrEmpty(directorio) states the same condition in negated form.
            if(directorio != "" && directorio != null)
            { 
                // With a destination given, exactly one address is added to To. The visitor's
                // address then appears only in From and in the body, which is how the recipient
                // sees who wrote. A directorio that MailAddress cannot parse throws
                // FormatException here, after From was already set, and the method stops before
                // sending.
                mail.To.Add(new MailAddress(directorio)); //donde enviar notificaciones
            }
            else
            {
                mail.To.Add(new MailAddress(email));
            }


            // The subject goes into the header as plain, unencoded text, because HTML entities
            // would be shown literally in a mail client's subject line. The same value is encoded
            // separately when it is written into the body below: a subject "A & B" reads "A & B"
            // in the header and is written as "A &amp; B" in the markup, where it renders again as
            // "A & B".
            mail.Subject = subject; //asunto de email
            // Body is set to the filled template further down, so without this flag clients would
            // display the raw tags, style rules and inline attributes as text instead of rendering
            // the laid-out card.
            mail.IsBodyHtml = true; //valor a true para que especificamente se pueda mandar en formato HTML 
            
            // Fixed HTML layout of the message. A style block with width-based media rules comes
            // first, then a centred single-column card. The card holds a logo, a "sent by" heading
            // with name and email lines, a divider, a subject heading over the message text, an
            // empty button slot, an automatic-notice paragraph, and a footer with a rights line
            // and year. Attribute values use single quotes, so the verbatim string needs no
            // doubled double quotes. Five placeholder phrases in it are swapped out by the Replace
            // chain below. Each must match its Replace literal exactly, including case and
            // spacing, or it stays in the sent mail as plain text.
            string cuerpo = @"
                
<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'><html xmlns='http://www.w3.org/1999/xhtml'><head>
    <title></title>
    <meta http-equiv='Content-Type' content='text/html; charset=utf-8' />
    <style type='text/css'>
.font-sans-serif {
  font-family: sans-serif;
}
.font-avenir {
  font-family: Avenir, sans-serif;
}
.mso .font-avenir {
  font-family: sans-serif !important;
}
.font-lato {
  font-family: Lato, Tahoma, sans-serif;
}
.mso .font-lato {
  font-family: Tahoma, sans-serif !important;
}
.font-cabin {
  font-family: Cabin, Avenir, sans-serif;
}
.mso .font-cabin {
  font-family: sans-serif !important;
}
.font-open-Sans {
  font-family: 'Open Sans', sans-serif;
}
.mso .font-open-Sans {
  font-family: sans-serif !important;
}
.font-roboto {
  font-family: Roboto, Tahoma, sans-serif;
}
.mso .font-roboto {
  font-family: Tahoma, sans-serif !important;
}
.font-ubuntu {
  font-family: Ubuntu, sans-serif;
}
.mso .font-ubuntu {
  font-family: sans-serif !important;
}
.font-pt-sans {
  font-family: 'PT Sans', 'Trebuchet MS', sans-serif;
}
.mso .font-pt-sans {
  font-family: 'Trebuchet MS', sans-serif !important;
}
.font-georgia {
  font-family: Georgia, serif;
}
.font-merriweather {
  font-family: Merriweather, Georgia, serif;
}
.mso .font-merriweather {
  font-family: Georgia, serif !important;
}
.font-bitter {
  font-family: Bitter, Georgia, serif;
}
.mso .font-bitter {
  font-family: Georgia, serif !important;
}
.font-pt-serif {
  font-family: 'PT Serif', Georgia, serif;
}
.mso .font-pt-serif {
  font-family: Georgia, serif !important;
}
.font-pompiere {
  font-family: Pompiere, 'Trebuchet MS', sans-serif;
}
.mso .font-pompiere {
  font-family: 'Trebuchet MS', sans-serif !important;
}
.font-roboto-slab {
  font-family: 'Roboto Slab', Georgia, serif;
}
.mso .font-roboto-slab {
  font-family: Georgia, serif !important;
}
@media only screen and (max-width: 620px) {
  .wrapper .column .size-8 {
    font-size: 8px !important;
    line-height: 14px !important;
  }
  .wrapper .column .size-9 {
    font-size: 9px !important;
    line-height: 16px !important;
  }
  .wrapper .column .size-10 {
    font-size: 10px !important;
    line-height: 18px !important;
  }
  .wrapper .column .size-11 {
    font-size: 11px !important;
    line-height: 19px !important;
  }
  .wrapper .column .size-12 {
    font-size: 12px !important;
    line-height: 19px !important;
  }
  .wrapper .column .size-13 {
    font-size: 13px !important;
    line-height: 21px !important;
  }
  .wrapper .column .size-14 {
    font-size: 14px !important;
    line-height: 21px !important;
  }
  .wrapper .column .size-15 {
    font-size: 15px !important;
    line-height: 23px !important;
  }
  .wrapper .column .size-16 {
    font-size: 16px !important;
    line-height: 24px !important;
  }
  .wrapper .column .size-17 {
    font-size: 17px !important;
    line-height: 26px !important;
  }
  .wrapper .column .size-18 {
    font-size: 17px !important;
    line-height: 26px !important;
  }
  .wrapper .column .size-20 {
    font-size: 17px !important;
    line-height: 26px !important;
  }
  .wrapper .column .size-22 {
    font-size: 18px !important;
    line-height: 26px !important;
  }
  .wrapper .column .size-24 {
    font-size: 20px !important;
    line-height: 28px !important;
  }
  .wrapper .column .size-26 {
    font-size: 22px !important;
    line-height: 31px !important;
  }
  .wrapper .column .size-28 {
    font-size: 24px !important;
    line-height: 32px !important;
  }
  .wrapper .column .size-30 {
    font-size: 26px !important;
    line-height: 34px !important;
  }
  .wrapper .column .size-32 {
    font-size: 28px !important;
    line-height: 36px !important;
  }
  .wrapper .column .size-34 {
    font-size: 30px !important;
    line-height: 38px !important;
  }
  .wrapper .column .size-36 {
    font-size: 30px !important;
    line-height: 38px !important;
  }
  .wrapper .column .size-40 {
    font-size: 32px !important;
    line-height: 40px !important;
  }
  .wrapper .column .size-44 {
    font-size: 34px !important;
    line-height: 43px !important;
  }
  .wrapper .column .size-48 {
    font-size: 36px !important;
    line-height: 43px !important;
  }
  .wrapper .column .size-56 {
    font-size: 40px !important;
    line-height: 47px !important;
  }
  .wrapper .column .size-64 {
    font-size: 44px !important;
    line-height: 50px !important;
  }
}
body {
  margin: 0;
  padding: 0;
  min-width: 100%;
}
.mso body {
  mso-line-height-rule: exactly;
}
.no-padding .wrapper .column .column-top,
.no-padding .wrapper .column .column-bottom {
  font-size: 0px;
  line-height: 0px;
}
table {
  border-collapse: collapse;
  border-spacing: 0;
}
td {
  padding: 0;
  vertical-align: top;
}
.spacer,
.border {
  font-size: 1px;
  line-height: 1px;
}
.spacer {
  width: 100%;
}
img {
  border: 0;
  -ms-interpolation-mode: bicubic;
}
.image {
  font-size: 12px;
  mso-line-height-rule: at-least;
}
.image img {
  display: block;
}
.logo {
  mso-line-height-rule: at-least;
}
.logo img {
  display: block;
}
strong {
  font-weight: bold;
}
h1,
h2,
h3,
p,
ol,
ul,
blockquote,
.image {
  font-style: normal;
  font-weight: 400;
}
ol,
ul,
li {
  padding-left: 0;
}
blockquote {
  Margin-left: 0;
  Margin-right: 0;
  padding-right: 0;
}
.column-top,
.column-bottom {
  font-size: 40px;
  line-height: 40px;
  transition-timing-function: cubic-bezier(0, 0, 0.2, 1);
  transition-duration: 150ms;
  transition-property: all;
}
.half-padding .column .column-top,
.half-padding .column .column-bottom {
  font-size: 20px;
  line-height: 20px;
}
.column {
  text-align: left;
}
.contents {
  table-layout: fixed;
  width: 100%;
}
.padded {
  padding-left: 56px;
  padding-right: 56px;
  word-break: break-word;
  word-wrap: break-word;
}
.wrapper {
  display: table;
  table-layout: fixed;
  width: 100%;
  min-width: 620px;
  -webkit-text-size-adjust: 100%;
  -ms-text-size-adjust: 100%;
}
.wrapper a {
  transition: opacity 0.2s ease-in;
}
table.wrapper {
  table-layout: fixed;
}
.one-col,
.two-col,
.three-col {
  Margin-left: auto;
  Margin-right: auto;
  width: 600px;
}
.centered {
  Margin-left: auto;
  Margin-right: auto;
}
.btn a {
  border-radius: 3px;
  display: inline-block;
  font-size: 14px;
  font-weight: 700;
  line-height: 24px;
  padding: 13px 35px 12px 35px;
  text-align: center;
  text-decoration: none !important;
}
.btn a:hover {
  opacity: 0.8;
}
.two-col .btn a {
  font-size: 12px;
  line-height: 22px;
  padding: 10px 28px;
}
.three-col .btn a,
.two-col .column-narrower .btn a,
.three-col .column .btn a {
  font-size: 11px;
  line-height: 19px;
  padding: 6px 18px 5px 18px;
}
@media only screen and (max-width: 620px) {
  .btn a {
    display: block !important;
    font-size: 14px !important;
    line-height: 24px !important;
    padding: 13px 10px 12px 10px !important;
  }
}
.two-col .column-top,
.two-col .column-bottom {
  font-size: 24px;
  line-height: 24px;
}
.half-padding .two-col .column-top,
.half-padding .two-col .column-bottom {
  font-size: 12px;
  line-height: 12px;
}
.two-col .column {
  width: 290px;
}
.two-col .gutter {
  width: 20px;
  font-size: 1px;
  line-height: 1px;
}
.two-col .padded {
  padding-left: 24px;
  padding-right: 24px;
}
.three-col .column-top,
.three-col .column-bottom {
  font-size: 24px;
  line-height: 24px;
}
.half-padding .three-col .column-top,
.half-padding .three-col .column-bottom {
  font-size: 12px;
  line-height: 12px;
}
.three-col .column {
  width: 188px;
}
.three-col .gutter {
  width: 18px;
  font-size: 1px;
  line-height: 1px;
}
.three-col .padded {
  padding-left: 24px;
  padding-right: 24px;
}
.wider {
  width: 392px;
}
.narrower {
  width: 188px;
}
@media only screen and (min-width: 0) {
  .wrapper {
    text-rendering: optimizeLegibility;
  }
}
@media only screen and (max-width: 620px) {
  [class=wrapper] {
    min-width: 320px !important;
    width: 100% !important;
  }
  [class=wrapper] .one-col,
  [class=wrapper] .two-col,
  [class=wrapper] .three-col {
    width: 320px !important;
  }
  [class=wrapper] .column,
  [class=wrapper] .gutter {
    display: block;
    float: left;
    width: 320px !important;
  }
  [class=wrapper] .padded {
    padding-left: 20px !important;
    padding-right: 20px !important;
  }
  [class=wrapper] .block {
    display: block !important;
  }
  [class=wrapper] .hide {
    display: none !important;
  }
  [class=wrapper] .image img {
    height: auto !important;
    width: 100% !important;
  }
}
.wrapper h1,
.wrapper h2,
.wrapper h3,
.wrapper p,
.wrapper ol,
.wrapper ul,
.wrapper li,
.wrapper blockquote,
.image,
.btn,
.divider {
  Margin-bottom: 0;
  Margin-top: 0;
}
.wrapper .column h1 + * {
  Margin-top: 18px;
}
.wrapper .column h2 + * {
  Margin-top: 16px;
}
.wrapper .column h3 + * {
  Margin-top: 14px;
}
.wrapper .column p + *,
.wrapper .column ol + *,
.wrapper .column ul + *,
.wrapper .column blockquote + *,
.image + .contents td > :first-child {
  Margin-top: 22px;
}
.wrapper .column li + * {
  Margin-top: 11px;
}
.contents:nth-last-child(n+3) h1:last-child,
.no-padding .contents:nth-last-child(n+2) h1:last-child {
  Margin-bottom: 18px;
}
.contents:nth-last-child(n+3) h2:last-child,
.no-padding .contents:nth-last-child(n+2) h2:last-child {
  Margin-bottom: 16px;
}
.contents:nth-last-child(n+3) h3:last-child,
.no-padding .contents:nth-last-child(n+2) h3:last-child {
  Margin-bottom: 14px;
}
.contents:nth-last-child(n+3) p:last-child,
.no-padding .contents:nth-last-child(n+2) p:last-child,
.contents:nth-last-child(n+3) ol:last-child,
.no-padding .contents:nth-last-child(n+2) ol:last-child,
.contents:nth-last-child(n+3) ul:last-child,
.no-padding .contents:nth-last-child(n+2) ul:last-child,
.contents:nth-last-child(n+3) blockquote:last-child,
.no-padding .contents:nth-last-child(n+2) blockquote:last-child,
.contents:nth-last-child(n+3) .image,
.no-padding .contents:nth-last-child(n+2) .image,
.contents:nth-last-child(n+3) .divider,
.no-padding .contents:nth-last-child(n+2) .divider,
.contents:nth-last-child(n+3) .btn,
.no-padding .contents:nth-last-child(n+2) .btn {
  Margin-bottom: 22px;
}
.two-col .column p + *,
.two-col .column ol + *,
.two-col .column ul + *,
.two-col .column blockquote + *,
.two-col .image + .contents td > :first-child {
  Margin-top: 21px;
}
.two-col .column li + * {
  Margin-top: 10px;
}
.two-col .contents:nth-last-child(n+3) p:last-child,
.no-padding .two-col .contents:nth-last-child(n+2) p:last-child,
.two-col .contents:nth-last-child(n+3) ol:last-child,
.no-padding .two-col .contents:nth-last-child(n+2) ol:last-child,
.two-col .contents:nth-last-child(n+3) ul:last-child,
.no-padding .two-col .contents:nth-last-child(n+2) ul:last-child,
.two-col .contents:nth-last-child(n+3) blockquote:last-child,
.no-padding .two-col .contents:nth-last-child(n+2) blockquote:last-child,
.two-col .contents:nth-last-child(n+3) .image,
.no-padding .two-col .contents:nth-last-child(n+2) .image,
.two-col .contents:nth-last-child(n+3) .divider,
.no-padding .two-col .contents:nth-last-child(n+2) .divider,
.two-col .contents:nth-last-child(n+3) .btn,
.no-padding .two-col .contents:nth-last-child(n+2) .btn {
  Margin-bottom: 21px;
}
.three-col .column p + *,
.two-col .column-narrower p + *,
.three-col .column ol + *,
.two-col .column-narrower ol + *,
.three-col .column ul + *,
.two-col .column-narrower ul + *,
.three-col .column blockquote + *,
.two-col .column-narrower blockquote + *,
.three-col .column .image + .contents td > :first-child,
.two-col .column-narrower .image + .contents td > :first-child,
.three-col .column p + *,
.three-col .column ol + *,
.three-col .column ul + *,
.three-col .column blockquote + *,
.three-col .column .image + .contents td > :first-child {
  Margin-top: 20px;
}
.three-col .column li + *,
.two-col .column-narrower li + *,
.three-col .column li + * {
  Margin-top: 10px;
}
.three-col .contents:nth-last-child(n+3) p:last-child,
.no-padding .three-col .contents:nth-last-child(n+2) p:last-child,
.three-col .contents:nth-last-child(n+3) ol:last-child,
.no-padding .three-col .contents:nth-last-child(n+2) ol:last-child,
.three-col .contents:nth-last-child(n+3) ul:last-child,
.no-padding .three-col .contents:nth-last-child(n+2) ul:last-child,
.three-col .contents:nth-last-child(n+3) blockquote:last-child,
.no-padding .three-col .contents:nth-last-child(n+2) blockquote:last-child,
.three-col .contents:nth-last-child(n+3) .image,
.no-padding .three-col .contents:nth-last-child(n+2) .image,
.three-col .contents:nth-last-child(n+3) .divider,
.no-padding .three-col .contents:nth-last-child(n+2) .divider,
.three-col .contents:nth-last-child(n+3) .btn,
.no-padding .three-col .contents:nth-last-child(n+2) .btn {
  Margin-bottom: 20px;
}
@media only screen and (max-width: 620px) {
  .wrapper p + *,
  .wrapper ol + *,
  .wrapper ul + *,
  .wrapper blockquote + *,
  .image + .contents td > :first-child {
    Margin-top: 22px !important;
  }
  .contents:nth-last-child(n+3) p:last-child,
  .no-padding .contents:nth-last-child(n+2) p:last-child,
  .contents:nth-last-child(n+3) ol:last-child,
  .no-padding .contents:nth-last-child(n+2) ol:last-child,
  .contents:nth-last-child(n+3) ul:last-child,
  .no-padding .contents:nth-last-child(n+2) ul:last-child,
  .contents:nth-last-child(n+3) blockquote:last-child,
  .no-padding .contents:nth-last-child(n+2) blockquote:last-child,
  .contents:nth-last-child(n+3) .image:last-child,
  .no-padding .contents:nth-last-child(n+2) .image:last-child,
  .contents:nth-last-child(n+3) .divider:last-child,
  .no-padding .contents:nth-last-child(n+2) .divider:last-child,
  .contents:nth-last-child(n+3) .btn:last-child,
  .no-padding .contents:nth-last-child(n+2) .btn:last-child {
    Margin-bottom: 22px !important;
  }
  .column li + * {
    Margin-top: 11px !important;
  }
}
td {
  vertical-align: middle;
}
td.border {
  width: 1px;
}
tr.border {
  height: 1px;
}
tr.border td {
  line-height: 1px;
}
.divider {
  font-size: 1px;
  line-height: 1px;
  width: 13px;
}
.full-width {
  width: 600px;
  margin: 0 auto;
}
.contents {
  width: 100%;
}
.image div {
  display: block;
}
.padded .image {
  font-size: 0;
}
.image-frame {
  border-style: solid;
  border-width: 6px;
  display: inline-block;
  font-size: 12px;
}
.image-frame a,
.image-frame a:hover {
  text-decoration: none;
}
.preheader {
  width: 100%;
}
.preheader .title,
.preheader .webversion,
.preheader .webversion a {
  font-size: 10px;
  line-height: 16px;
  letter-spacing: 0.01em;
  text-decoration: none;
}
.preheader .title {
  text-align: left;
  width: 385px;
}
.preheader .webversion {
  text-align: right;
  width: 215px;
}
.preheader .webversion a {
  font-weight: bold;
}
.header {
  width: 100%;
  Margin-left: auto;
  Margin-right: auto;
}
.header .logo {
  width: 600px;
}
.header .logo div {
  font-weight: bold;
  Margin-bottom: 0;
}
.header .logo div a {
  text-decoration: none;
}
.header .logo div.logo-center {
  text-align: center;
}
.header .logo div.logo-center img {
  Margin-left: auto;
  Margin-right: auto;
}
.one-col-bg,
.two-col-bg,
.three-col-bg,
.one-col-feature-bg {
  width: 100%;
}
.one-col,
.two-col,
.three-col,
.one-col-feature {
  Margin-left: auto;
  Margin-right: auto;
  table-layout: fixed;
}
.column {
  text-align: left;
}
.wrapper h1 {
  font-size: 22px;
  line-height: 30px;
}
.wrapper h2 {
  font-size: 16px;
  line-height: 24px;
}
.wrapper h3 {
  font-size: 16px;
  line-height: 24px;
}
.wrapper p,
.wrapper ol,
.wrapper ul {
  font-size: 13px;
  line-height: 22px;
}
.wrapper h1 a,
.wrapper h2 a,
.wrapper h3 a {
  text-decoration: none;
}
.wrapper blockquote {
  padding-left: 16px;
  Margin-left: 0;
}
.one-col ol,
.one-col ul {
  Margin-left: 18px;
}
.one-col .image-frame {
  border-width: 8px;
}
.mso .one-col .divider {
  Margin-right: 475px;
}
.one-col-feature {
  width: 504px;
}
.one-col-feature .divider {
  Margin-left: auto;
  Margin-right: auto;
}
.one-col-feature .divider .mso {
  Margin-left: 213px !important;
  Margin-right: 214px !important;
}
.one-col-feature .padded {
  padding-left: 32px;
  padding-right: 32px;
}
.one-col-feature p,
.one-col-feature h1,
.one-col-feature h2,
.one-col-feature h3,
.one-col-feature .btn {
  text-align: center;
}
.one-col-feature ol,
.one-col-feature ul {
  Margin-left: 20px;
  text-align: left;
}
.mso .one-col-feature li {
  padding-left: 5px !important;
  margin-left: 10px !important;
}
.one-col-feature blockquote {
  border-left: none;
  padding: 0;
}
@media only screen and (min-width: 0) {
  .one-col-feature blockquote {
    background-image: url(https://i1.createsend1.com/static/eb/master/06-journal/images/blockquote-bottomright.png);
    background-repeat: no-repeat;
    background-position: 100% 100%;
  }
}
.one-col-feature blockquote p {
  font-size: 16px;
  text-align: center;
  padding-left: 25px;
  padding-right: 25px;
  background-repeat: no-repeat;
  background-position: 0px 0px;
}
.one-col-feature blockquote p:first-child {
  background-image: url(https://i3.createsend1.com/static/eb/master/06-journal/images/blockquote-topleft.png);
  padding-top: 32px;
}
.one-col-feature blockquote p:last-child {
  padding-bottom: 32px;
}
.two-col td {
  vertical-align: middle;
}
.two-col ol,
.two-col ul {
  Margin-left: 15px;
}
.mso .two-col .divider {
  Margin-right: 229px;
}
.two-col .column-wider {
  width: 392px;
}
.mso .two-col .column-wider .divider {
  Margin-right: 331px;
}
.two-col .column-narrower,
.three-col .column {
  width: 188px;
}
.two-col .column-narrower ol,
.two-col .column-narrower ul,
.three-col .column ol,
.three-col .column ul {
  Margin-left: 15px;
}
.two-col .column-narrower blockquote,
.three-col .column blockquote {
  padding-left: 10px;
}
.two-col .column-narrower .image-frame,
.three-col .column .image-frame {
  border-width: 4px;
}
.mso .two-col .column-narrower .divider,
.mso .three-col .column .divider {
  Margin-right: 127px;
}
.contents h1 a,
.contents h2 a,
.contents h3 a {
  text-decoration: none;
}
.wrapper h2 {
  font-weight: bold;
}
.footer {
  table-layout: fixed;
  width: 100%;
}
.footer .inner {
  padding-top: 40px;
  padding-bottom: 75px;
  width: 464px;
}
.footer .inner table {
  width: 100%;
}
.footer .divider {
  width: 13px;
}
.mso .footer .divider {
  Margin-right: 451px;
}
.footer td {
  text-align: left;
  vertical-align: top;
}
.footer .campaign {
  font-size: 12px;
  line-height: 20px;
}
.footer .campaign a {
  font-weight: bold;
  text-decoration: none;
}
.footer .social {
  text-transform: uppercase;
  width: 190px;
}
.footer .social .padded {
  Margin-left: 20px;
  padding: 0;
}
.footer .social .padded div {
  Margin-bottom: 10px;
}
.footer .social img {
  vertical-align: middle;
}
.footer .social a {
  display: block;
  font-size: 10px;
  letter-spacing: 0.15em;
  line-height: 12px;
  text-decoration: none;
}
.footer .social a span {
  mso-text-raise: 11px;
}
@media only screen and (max-width: 620px) {
  [class=wrapper] .divider {
    margin: 0 0 22px 0 !important;
    width: 13px;
  }
  [class=wrapper] .one-col .column-top,
  [class=wrapper] .one-col .column-bottom {
    font-size: 32px !important;
    line-height: 32px !important;
  }
  [class=wrapper] .one-col-feature {
    width: 320px !important;
  }
  [class=wrapper] .one-col-feature .divider {
    margin: 0 auto 22px auto !important;
  }
  [class=wrapper] .one-col-feature blockquote {
    background-image: url(https://i2.createsend1.com/static/eb/master/06-journal/images/blockquote-bottomright@2x.png);
    background-size: 16px !important;
    padding: 0 !important;
  }
  [class=wrapper] .one-col-feature blockquote p:first-child {
    background-image: url(https://i4.createsend1.com/static/eb/master/06-journal/images/blockquote-topleft@2x.png);
    background-size: 16px !important;
  }
  [class=wrapper] .column-wider,
  [class=wrapper] .column-narrower {
    display: block;
    float: left;
    width: 320px !important;
  }
  [class=wrapper] .spacer {
    display: block !important;
    height: 22px !important;
    width: 320px !important;
  }
  [class=wrapper] .padded {
    padding-left: 20px !important;
    padding-right: 20px !important;
  }
  [class=wrapper] .image-frame {
    border-width: 8px !important;
  }
  [class=wrapper] h1 {
    font-size: 22px !important;
    line-height: 28px !important;
  }
  [class=wrapper] h2 {
    font-size: 16px !important;
    line-height: 22px !important;
  }
  [class=wrapper] h3 {
    font-size: 16px !important;
    line-height: 24px !important;
  }
  [class=wrapper] p,
  [class=wrapper] ol,
  [class=wrapper] ul {
    font-size: 14px !important;
    line-height: 22px !important;
  }
  [class=wrapper] ol,
  [class=wrapper] ul {
    margin-left: 19px !important;
  }
  [class=wrapper] li {
    padding: 0 !important;
  }
  [class=wrapper] blockquote {
    padding-left: 14px !important;
  }
  [class=wrapper] .gutter {
    font-size: 20px !important;
    line-height: 20px !important;
    height: 20px !important;
  }
  [class=wrapper] .header .logo {
    padding-left: 10px !important;
    padding-right: 10px !important;
    width: 320px !important;
  }
  [class=wrapper] .header .logo div {
    margin-bottom: 0 !important;
  }
  [class=wrapper] .header .logo div img {
    display: inline-block !important;
    max-width: 280px !important;
    height: auto !important;
  }
  [class=wrapper] .header .logo div a {
    text-decoration: none;
  }
  [class=wrapper] .webversion,
  [class=wrapper] .preheader table {
    width: 320px !important;
  }
  [class=wrapper] .preheader .webversion,
  [class=wrapper] .header .logo a {
    text-align: center !important;
  }
  [class=wrapper] .footer td {
    display: none;
  }
  [class=wrapper] .footer .inner {
    padding-top: 15px !important;
    padding-bottom: 15px !important;
    display: block !important;
    width: auto !important;
    margin-left: 0 !important;
    margin-right: 0 !important;
  }
  [class=wrapper] .footer table {
    margin-left: auto !important;
    margin-right: auto !important;
    width: 90% !important;
  }
  [class=wrapper] .footer .divider {
    margin: 0 auto 0 auto !important;
    width: 13px !important;
  }
  [class=wrapper] .footer .divider td {
    display: table-cell !important;
  }
  [class=wrapper] .footer .campaign,
  [class=wrapper] .footer .social {
    display: block !important;
    margin-bottom: 15px !important;
    padding-top: 15px !important;
    text-align: center !important;
    width: auto !important;
  }
  [class=wrapper] .footer .padded {
    margin: 0 !important;
  }
  [class=wrapper] .full-width {
    width: 320px !important;
  }
  [class=wrapper] .footer *[class*='column'],
  [class=wrapper] .preheader *[class*='column'] {
    display: block !important;
    text-align: center;
  }
  [class=wrapper] .footer *[class*='column'] table,
  [class=wrapper] .preheader *[class*='column'] table,
  [class=wrapper] .footer *[class*='column'] hr,
  [class=wrapper] .preheader *[class*='column'] hr {
    margin-left: auto;
    margin-right: auto;
  }
  [class=wrapper] .footer *[class*='column'] table.social,
  [class=wrapper] .preheader *[class*='column'] table.social {
    margin: 0 auto !important;
    float: none !important;
  }
  [class=wrapper] .footer .column-social,
  [class=wrapper] .preheader .column-social {
    padding-left: 0 !important;
    padding-right: 0 !important;
  }
  [class=wrapper] .footer .title,
  [class=wrapper] .preheader .title {
    display: none !important;
  }
}
@media (-webkit-min-device-pixel-ratio: 1.5), (min-resolution: 144dpi) {
  .one-col ul {
    border-left: 30px solid transparent;
  }
}
</style>
    <style type='text/css'>
    </style>
  <!--[if !mso]><!--><style type='text/css'>
@import url(https://fonts.googleapis.com/css?family=PT+Serif:400,700,400italic,700italic|Ubuntu:400,700,400italic,700italic);
</style><link href='https://fonts.googleapis.com/css?family=PT+Serif:400,700,400italic,700italic|Ubuntu:400,700,400italic,700italic' rel='stylesheet' type='text/css' /><!--<![endif]--><style type='text/css'>
.wrapper h1{}.wrapper h1{font-family:Ubuntu,sans-serif}.mso .wrapper h1{font-family:sans-serif !important}.wrapper h2{}.wrapper h2{font-family:Ubuntu,sans-serif}.mso .wrapper h2{font-family:sans-serif !important}.wrapper h3{}.wrapper h3{font-family:'PT Serif',Georgia,serif}.mso .wrapper h3{font-family:Georgia,serif !important}.wrapper p,.wrapper ol,.wrapper ul,.wrapper .image{}.wrapper p,.wrapper ol,.wrapper ul,.wrapper .image{font-family:'PT Serif',Georgia,serif}.mso .wrapper p,.mso .wrapper ol,.mso .wrapper ul,.mso .wrapper .image{font-family:Georgia,serif !important}.wrapper .btn a{}.wrapper .btn a{font-family:'PT Serif',Georgia,serif}.mso .wrapper .btn a{font-family:Georgia,serif !important}.logo div{}.logo div{font-family:Avenir,sans-serif}.mso .logo div{font-family:sans-serif 
!important}.title,.webversion,.facebook,.twitter,.forward,.permission,.left,.right,.social,.address,.campaign{}.title,.webversion,.facebook,.twitter,.forward,.permission,.left,.right,.social,.address,.campaign{font-family:Ubuntu,sans-serif}.mso .title,.mso .webversion,.mso .facebook,.mso .twitter,.mso .forward,.mso .permission,.mso .left,.mso .right,.mso .social,.mso .address,.mso .campaign{font-family:sans-serif !important}body,.wrapper,.emb-editor-canvas{background-color:#f6f6f8}.mso body{background-color:#fff !important}.mso .spacer,.mso .header,.mso .one-col-bg,.mso .two-col-bg,.mso .three-col-bg,.mso .one-col-feature-bg{background-color:#f6f6f8}.wrapper h1{color:#3e4751}.wrapper h2{color:#3e4751}.wrapper h3{color:#788991}.wrapper p,.wrapper ol,.wrapper ul{color:#7c7e7f}.wrapper .image{color:#7c7e7f}.wrapper h1 a,.wrapper h2 a,.wrapper h3 a,.wrapper p a,.wrapper li 
a{color:#4eaacc}.wrapper h1 a:hover,.wrapper h2 a:hover,.wrapper h3 a:hover,.wrapper p a:hover,.wrapper li a:hover{text-decoration:none}.wrapper .btn a{background-color:#4eaacc;color:#fff}.wrapper .btn a:hover{color:#fff !important}.logo div{color:#38434d}.logo div a{color:#38434d}.logo div a:hover{color:#38434d !important}.header{color:gray}.header a{color:gray}.column-bg{background-color:#fff}.image-frame{background-color:#fff;border-color:#f2efe9}.preheader{background-color:#ededf1}.preheader .title,.preheader .webversion{color:gray}.preheader .title a,.preheader .webversion a{color:gray}.preheader .title a:hover,.preheader .webversion a:hover{color:#5a5a5a !important}.divider{background-color:#cbcbd7}.one-col blockquote{border-left:4px solid #cbcbd7}.two-col blockquote,.narrower blockquote,.three-col blockquote{border-left:2px solid #cbcbd7}.one-col-feature blockquote 
p:first-child{border-top:1px solid #cbcbd7}.one-col-feature blockquote p:last-child{border-bottom:1px solid #cbcbd7}td.border{background-color:#f6f6f8}.footer .campaign,.footer .social{color:gray}.footer .campaign a{color:gray}.footer .campaign a:hover{color:#5a5a5a !important}.footer .divider{background-color:#c2c2d0}.footer .social a{color:gray}.footer .social a:hover{color:#5a5a5a !important}.footer,.emb-editor-canvas{background-color:#ededf1}@media (min-width:0){body{background-color:#ededf1}}
</style><!--[if mso]>
<style type='text/css'>
@import url(https://fonts.googleapis.com/css?family=PT+Serif:400,700,400italic,700italic|Ubuntu:400,700,400italic,700italic);
</style>
<![endif]--><meta name='robots' content='noindex,nofollow' />
<meta property='og:title' content='My First Campaign' />
</head>
<!--[if mso]>
  <body class='mso'>
<![endif]-->
<!--[if !mso]><!-->
  <body style='margin: 0;padding: 0;min-width: 100%;background-color: #f6f6f8'>
<!--<![endif]-->
    <center class='wrapper' style='display: table;table-layout: fixed;width: 100%;min-width: 620px;-webkit-text-size-adjust: 100%;-ms-text-size-adjust: 100%;background-color: #f6f6f8'>
      <table class='preheader' style='border-collapse: collapse;border-spacing: 0;width: 100%;background-color: #ededf1'>
        <tbody>
		
		<tr>
          <td style='padding: 10px 0 12px 0;vertical-align: middle'>
            <center>
              <table class='full-width centered' style='border-collapse: collapse;border-spacing: 0;Margin-left: auto;Margin-right: auto;width: 600px;margin: 0 auto'>
                <tbody><tr>
                  <td class='title column' style='padding: 0;vertical-align: middle;text-align: left;font-family: Ubuntu,sans-serif;font-size: 10px;line-height: 16px;letter-spacing: 0.01em;text-decoration: none;width: 385px;color: gray'>
                    
                  </td>
                  <!--td class='webversion column' style='padding: 0;vertical-align: middle;text-align: right;font-family: Ubuntu,sans-serif;font-size: 10px;line-height: 16px;letter-spacing: 0.01em;text-decoration: none;width: 215px;color: gray' align='right'>
                    <img style='width: 180px' src='http://localhost:50921/App_Themes/Site2015/img/icons/logocolegio.png' alt='COLEGIO' />
                  </td-->
                </tr>
              </tbody></table>
            </center>
          </td>
        </tr>
      </tbody></table>
      <div class='spacer' style='font-size: 1px;line-height: 20px;width: 100%'>&nbsp;</div>
      
      
          <table class='one-col-bg' style='border-collapse: collapse;border-spacing: 0;width: 100%'>
            <tbody>
			
			
			
			<tr>
              <td style='padding: 0;vertical-align: middle' align='center'>
                <table class='one-col centered column-bg' style='border-collapse: collapse;border-spacing: 0;Margin-left: auto;Margin-right: auto;background-color: #fff;width: 600px;table-layout: fixed' emb-background-style>
                  <tbody><tr>
                    <td class='column' style='padding: 0;vertical-align: middle;text-align: left'>
                      <div>
					  
					  <div class='column-top' style='background-color: #ededf1; font-size: 40px;line-height: 40px;transition-timing-function: cubic-bezier(0, 0, 0.2, 1);transition-duration: 150ms;transition-property: all'>&nbsp;
						<div style='display: inline-block;'>
							<img style='width: 130px' src='http://localhost:50921/App_Themes/Site2015/img/icons/logocolegio.png' alt='COLEGIO' />
						</div>
						<div style='display: inline-block;  width: 60%;'>
						
						</div>
					  </div>
					  </div>
                        <table class='contents' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%'>
                          <tbody><tr>
                            <td class='padded' style='padding: 0;vertical-align: middle;padding-left: 56px;padding-right: 56px;word-break: break-word;word-wrap: break-word'>
                              
            <h3 style='font-style: normal;font-weight: 400;Margin-bottom: 0;Margin-top: 0;font-size: 16px;line-height: 24px;font-family: 'PT Serif',Georgia,serif;color: #788991;text-align: center; margin-top: 10px;'></h3>
			
								
							
			<h2 style='font-style: normal;font-weight: bold;Margin-bottom: 0;Margin-top: 0;font-size: 16px;line-height: 24px;font-family: Ubuntu,sans-serif;color: #3e4751'>Mensaje enviado por: </h2>
			
			<p style='font-style: normal;font-weight: 400;Margin-bottom: 22px;Margin-top: 18px;font-size: 13px;line-height: 22px;font-family: 'PT Serif',Georgia,serif;color: #7c7e7f;text-align: left'>
			De: nombre de usuario <br>
			Email: correo de contacto
			</p>
          
                            </td>
                          </tr>
                        </tbody></table>
                      
                        <table class='contents' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%'>
                          <tbody><tr>
                            <td class='padded' style='padding: 0;vertical-align: middle;padding-left: 56px;padding-right: 56px;word-break: break-word;word-wrap: break-word'>
                              
            <div class='divider' style='Margin-bottom: 22px;Margin-top: 0;font-size: 1px;line-height: 1px;width: 13px;background-color: #cbcbd7'>&nbsp;</div>
          
                            </td>
                          </tr>
                        </tbody></table>
                      
                        <table class='contents' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%'>
                          <tbody><tr>
                            <td class='padded' style='padding: 0;vertical-align: middle;padding-left: 56px;padding-right: 56px;word-break: break-word;word-wrap: break-word'>
                              
            
				<h2 style='font-style: normal;font-weight: bold;Margin-bottom: 0;Margin-top: 0;font-size: 16px;line-height: 24px;font-family: Ubuntu,sans-serif;color: #3e4751'> 
				Asunto: asunto del mensaje
				</h2>
				<p style='font-style: normal;font-weight: 400;Margin-bottom: 0;Margin-top: 16px;font-size: 13px;line-height: 22px;font-family: 'PT Serif',Georgia,serif;color: #7c7e7f'>
                    contenido del mensaje
                </p>

          
                            </td>
                          </tr>
                        </tbody></table>
                      
                        <table class='contents' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%'>
                          <tbody><tr>
                            <td class='padded' style='padding: 0;vertical-align: middle;padding-left: 56px;padding-right: 56px;word-break: break-word;word-wrap: break-word'>
                              
            <div class='btn' style='Margin-bottom: 22px;Margin-top: 0;text-align: center'>
              
            </div>
          
                            </td>
                          </tr>
                        </tbody></table>
                      
                        <table class='contents' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%'>
                          <tbody><tr>
                            <td class='padded' style='padding: 0;vertical-align: middle;padding-left: 56px;padding-right: 56px;word-break: break-word;word-wrap: break-word'>
                              
            <p style='font-style: normal;font-weight: 400;Margin-bottom: 22px;Margin-top: 0;font-size: 13px;line-height: 22px;font-family: 'PT Serif',Georgia,serif;color: #7c7e7f'>
				Este correo ha sido generado automáticamente, favor de no responder, en breve nos comunicaremos.
			</p>
          
                            </td>
                          </tr>
                        </tbody></table>
                      
              
            
                      <div class='column-bottom' style='font-size: 40px;line-height: 40px;transition-timing-function: cubic-bezier(0, 0, 0.2, 1);transition-duration: 150ms;transition-property: all'>&nbsp;</div>
                    </td>
                  </tr>
                </tbody></table>
              </td>
            </tr>
          </tbody></table>
        
          
        
         
        
          <div class='spacer' style='font-size: 1px;line-height: 60px;width: 100%'>&nbsp;</div>
        
      <table class='footer' style='border-collapse: collapse;border-spacing: 0;table-layout: fixed;width: 100%;background-color: #ededf1'>
        <tbody><tr>
          <td style='padding: 0;vertical-align: top;text-align: left'>&nbsp;</td>
          <td class='inner' style='padding: 0;vertical-align: top;text-align: left;padding-top: 40px;padding-bottom: 75px;width: 464px'>
            <table style='border-collapse: collapse;border-spacing: 0;width: 100%'>
              <tbody><tr>
                <td class='campaign' style='padding: 0;vertical-align: top;font-family: Ubuntu,sans-serif;text-align: left;font-size: 12px;line-height: 20px;color: gray'>
                  
                  
                  
                  <div>
                    <span>
                      <span class='block'>
                        <preferences lang='en'>
                          <a href='https://www.colegio.example'> COLEGIO</a>
                        </preferences>
                        <span class='hide'> &nbsp;|&nbsp; </span>
                      </span>
                    </span>
                    <span class='block'>
                      <unsubscribe>
                        Derechos reservados anioactual 
                      </unsubscribe>
                    </span>
                  </div>
                </td>
                
              </tr>
            </tbody></table>
          </td>
          <td style='padding: 0;vertical-align: top;text-align: left'>&nbsp;</td>
        </tr>
      </tbody></table>
    </center>
  
</body></html>

               
                
                ";
            // The year is taken from the server's local clock at the moment of sending, not from
            // the recipient's time zone, and Int32.ToString renders it as plain digits. That is
            // why it can go into the template without HTML encoding, unlike the form values.
            string nameyear = System.DateTime.Now.Year.ToString();

            // Fills the template through five chained String.Replace calls, each an ordinal,
            // case-sensitive match that replaces every occurrence of its phrase. Each form value
            // passes through WebUtility.HtmlEncode first, so angle brackets, quotes and ampersands
            // in the input appear as text rather than as markup: message "<b>hi</b>" becomes
            // "&lt;b&gt;hi&lt;/b&gt;". The name is joined with one space before encoding, so fname
            // "Ana" and lname "" give "Ana " with a trailing space. A null part concatenates as
            // empty. Line breaks in message are left as characters, and HTML collapses them, so a
            // multi-line message renders as one run of text.
            mail.Body = cuerpo.Replace("nombre de usuario", WebUtility.HtmlEncode(fname + " " + lname)).Replace("correo de contacto", WebUtility.HtmlEncode(email)).
                        Replace("asunto del mensaje", WebUtility.HtmlEncode(subject)).Replace("contenido del mensaje", WebUtility.HtmlEncode(message)).Replace("anioactual", nameyear);
            //credenciales de envio de email
            SmtpClient smtp = new SmtpClient(); //Se crea una instancia de la clase SmtpClient para enviar un mensaje de correo electrónico.     
            // The parameterless SmtpClient constructor takes its defaults from the application's
            // mail configuration, and the assignments from here on override the host, port, TLS
            // and credential values it may have picked up. The user name and password are read
            // from two application settings on every call. ConfigurationManager.AppSettings
            // returns null for a key that is absent, and nothing here checks for that before the
            // values are handed to NetworkCredential.
            smtp.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["CorreoSugerenciasUsuario"], System.Configuration.ConfigurationManager.AppSettings["CorreoSugerenciasPassword"]);//credenciales de usuario
            // The host is a literal rather than a setting, and the credentials above are presented
            // to this server. Moving to another mail server means changing this value together
            // with the port and TLS choices below, and making sure the configured account exists
            // there.
            smtp.Host = "smtp.gmail.com"; //obtiene o establece el nombre o la dirección de IP del host que se usa para el envío de los mensajes SMTP
            // Port 587 is the standard mail submission port. There the session starts in plain
            // text and is upgraded with STARTTLS, which is why it pairs with EnableSsl below.
            // SmtpClient supports only this explicit upgrade, not TLS from the first byte, so a
            // port that expects the latter would not work with this class.
            smtp.Port = 587; // obtiene o establece el puerto que se usa para el envío de mensajes SMTP
            // Network delivery makes Send open a connection to Host and Port. The pickup-directory
            // methods instead write the message to disk as a file and do not use the host, port or
            // credentials set here.
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            // Makes the client issue STARTTLS before authenticating, so the credentials and the
            // message travel over the encrypted channel. If the server does not offer STARTTLS,
            // Send throws instead of falling back to plain text. The Send that follows blocks the
            // calling thread until the server accepts the message or fails. A refusal or network
            // error is raised as SmtpException with no retry, and it reaches the caller unchanged
            // because this method has no try/catch.
            smtp.EnableSsl = true;
            // se envía mensaje
            smtp.Send(mail);

        }


    }
}

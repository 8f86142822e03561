// Stand-in of Unity's WWWForm: fields and binary parts, given as data the way Unity sends them:
// application/x-www-form-urlencoded ("a=1&b=x+y", escaped as WWW.EscapeURL does) while the form holds
// only text fields, multipart/form-data (with a random boundary) once it holds binary data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A form is four parallel lists, one entry per AddField or AddBinaryData call, that stay
    /// aligned by index. containsFiles switches headers and data between urlencoded and multipart
    /// together, so both should be read after the last Add call. The boundary is made once in the
    /// constructor from 40 random letters and digits and stays fixed for the form's life, so the
    /// Content-Type header and the body it separates always agree.
    /// </summary>
    public class WWWForm
    {
        private readonly List<string> fieldNames = new List<string>();
        private readonly List<string> fileNames = new List<string>();
        private readonly List<string> types = new List<string>();
        private readonly List<byte[]> formData = new List<byte[]>();
        private readonly byte[] boundary;
        private bool containsFiles;

        public WWWForm()
        {
            const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            System.Random r = new System.Random();
            boundary = new byte[40];
            for (int i = 0; i < boundary.Length; i++) boundary[i] = (byte)chars[r.Next(chars.Length)];
        }

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

        public void AddField(string fieldName, string value, Encoding e)
        {
            fieldNames.Add(fieldName);
            fileNames.Add(null);
            formData.Add(e.GetBytes(value ?? ""));
            types.Add("text/plain; charset=\"" + e.WebName + "\"");
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            containsFiles = true;
            bool isPng = contents != null && contents.Length > 8 && contents[0] == 0x89 && contents[1] == 'P' && contents[2] == 'N' && contents[3] == 'G';
            if (fileName == null) fileName = fieldName + (isPng ? ".png" : ".dat");
            if (mimeType == null) mimeType = isPng ? "image/png" : "application/octet-stream";
            fieldNames.Add(fieldName);
            fileNames.Add(fileName);
            formData.Add(contents ?? new byte[0]);
            types.Add(mimeType);
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                if (containsFiles) h["Content-Type"] = "multipart/form-data; boundary=\"" + Encoding.ASCII.GetString(boundary) + "\"";
                else h["Content-Type"] = "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream o = new MemoryStream();
                if (containsFiles)
                {
                    byte[] dDash = Encoding.ASCII.GetBytes("--");
                    byte[] crlf = Encoding.ASCII.GetBytes("\r\n");
                    for (int i = 0; i < formData.Count; i++)
                    {
                        Write(o, crlf); Write(o, dDash); Write(o, boundary); Write(o, crlf);
                        Write(o, Encoding.UTF8.GetBytes("Content-Type: " + types[i] + "\r\n"));
                        string disp = "Content-disposition: form-data; name=\"" + fieldNames[i] + "\"";
                        if (fileNames[i] != null) disp += "; filename=\"" + fileNames[i] + "\"";
                        Write(o, Encoding.UTF8.GetBytes(disp + "\r\n"));
                        Write(o, crlf);
                        Write(o, formData[i]);
                    }
                    Write(o, crlf); Write(o, dDash); Write(o, boundary); Write(o, dDash); Write(o, crlf);
                }
                else
                {
                    for (int i = 0; i < formData.Count; i++)
                    {
                        if (i > 0) o.WriteByte((byte)'&');
                        Write(o, Encoding.ASCII.GetBytes(WWW.EscapeURL(fieldNames[i])));
                        o.WriteByte((byte)'=');
                        Write(o, Encoding.ASCII.GetBytes(WWW.EscapeURL(Encoding.UTF8.GetString(formData[i]))));
                    }
                }
                return o.ToArray();
            }
        }

        private static void Write(Stream s, byte[] b) { s.Write(b, 0, b.Length); }
    }
}

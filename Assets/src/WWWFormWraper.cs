/*
 * Wraps a WWWForm that is created on first use. String fields are Base64-encoded through
 * HttpManager.encrypt before they are added, while int fields and binary data pass through
 * unchanged. data and headers read from that same form.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public sealed class WWWFormWraper {

	WWWForm m_wwwform;
	
	public WWWForm Form {
		get {
			// Any member's first access creates the form, so reading data or headers before adding
			// fields returns an empty form's output.
			if (m_wwwform == null) {
				m_wwwform = new WWWForm ();
			}
			return m_wwwform;
		}
	}
	
	public byte[] data {
		get { 
			return Form.data;
		}
	}
	
	public Dictionary<string, string> headers {
		get { 
			return Form.headers; 
		}
	}
	
	public void AddBinaryData (string fieldName, byte[] contents) {
		Form.AddBinaryData (fieldName, contents);
	}
	
	public void AddBinaryData (string fieldName, byte[] contents, string fileName) {
		
		Form.AddBinaryData (fieldName, contents, fileName);
	}
	
	public void AddBinaryData (string fieldName, byte[] contents, string fileName, string mimeType) {
		
		Form.AddBinaryData (fieldName, contents, fileName, mimeType);
	}
	
	public void AddField (string fieldName, int i) {
		
		Form.AddField (fieldName, i);
	}
	
	public void AddField (string fieldName, string value) {
		
		// A value "abc" is posted as "YWJj".
		value = HttpManager.encrypt (value);
		
		Form.AddField (fieldName, value);
	}
	
	public void AddField (string fieldName, string value, Encoding e) {
		
		value = HttpManager.encrypt (value);
		
		Form.AddField (fieldName, value, e);
	}
}

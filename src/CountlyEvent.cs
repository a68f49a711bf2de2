/*
 * Holds one analytics event with a key, a count, and an optional sum and segmentation. Their
 * setters record that a value was assigned, so an unset field can be told apart from one
 * explicitly set.
 */
using System.Collections.Generic;

public class CountlyEvent {
		
	private double? _sum;
	private Dictionary<string,string> _segmentation;
	
	public CountlyEvent(){
		Key = string.Empty;
		UsingSum = false;
		UsingSegmentation = false;
	}
	
	public string Key { get; set; }
	public int Count { get; set; }
	public bool UsingSum { get; private set; }
	public double? Sum { 
		get{
			return _sum;
		}
		set{
			UsingSum = true;
			_sum = value;
		}
	}
	
	public bool UsingSegmentation { get; private set; }
	public Dictionary<string,string> Segmentation { 
		get{
			return _segmentation;
		}
		set{
			UsingSegmentation = true;
			_segmentation = value;
		}
	}
}

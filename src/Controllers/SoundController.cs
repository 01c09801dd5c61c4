/*
 * Plays sounds by creating a hidden MediaElement for each request, adding it to the given canvas
 * and to a tracking list, and starting it. When the media ends or fails, the same element is taken
 * out of both again. While Enabled is false, requests are dropped without creating anything.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;

namespace VelreVio.AirHockey.Controllers{
public class SoundController{
	private Canvas _canvas;
	public SoundController(Canvas canvas){
		_canvas=canvas;
	}
	
	private List<MediaElement> sounds=new List<MediaElement>();
	private int maxSounds=20;
	
	private bool _enabled=true;
	public bool Enabled{
		get{
			return _enabled;
		}
		set{
			_enabled=value;
		}
	}
	
	public void QueueSound(Uri source){
		if(Enabled==false){
			return;
		}
		
		bool maxedOut=false;
		if(maxedOut==false){
			MediaElement sound=this.createMediaElement(source);
			this.sounds.Add(sound);
			_canvas.Children.Add(sound);
			sound.Play();
		}
	}
	
	public void StopChannel(Channels channel){
		
	}
	
	/// <summary>
	/// Opacity 0 keeps the element invisible on the canvas, and attaching both handlers here lets
	/// each element remove itself once playback ends or fails.
	/// </summary>
	private MediaElement createMediaElement(Uri source){
		MediaElement soundMediaElement=new MediaElement();
		soundMediaElement.Source=source;
		soundMediaElement.Opacity=0;
		soundMediaElement.MediaFailed+=this.SoundMediaFailed;
		soundMediaElement.MediaEnded+=this.SoundMediaEnded;
		soundMediaElement.AutoPlay=true;
		soundMediaElement.Volume=10;
		return soundMediaElement;
	}
	
	private void SoundMediaEnded( object sender, System.Windows.RoutedEventArgs e ){
		this.removeSound(sender);
	}
	
	private void SoundMediaFailed( object sender, System.Windows.ExceptionRoutedEventArgs e ){
		this.removeSound(sender);
	}
	
	/// <summary>
	/// Senders that are not a MediaElement are ignored, and the Contains checks make a second call
	/// for the same element harmless.
	/// </summary>
	private void removeSound(object sender){
		if( sender is MediaElement ){
			MediaElement mediaElement=(MediaElement)sender;
			if(this.sounds.Contains(mediaElement)){
				this.sounds.Remove(mediaElement);
			}
			if(_canvas.Children.Contains(mediaElement)){
				_canvas.Children.Remove(mediaElement);
			}
		}
	}
}
} // End namespace VelreVio.AirHockey.Controllers

using System;
using System.Windows.Media;
using System.Windows.Threading;

namespace VelreVio.AirHockey.RenderSystem{
public delegate void RenderLoopEventHandler(TimeSpan elapsedTime);

/// <summary>
/// Raises Update every update interval and Draw once a frame, each with the real time elapsed
/// since it was last raised.
/// </summary>
public class RenderLoop{
	private readonly DispatcherTimer _updateTimer=new DispatcherTimer();
	private readonly TimeSpan _drawInterval;
	private DateTime _lastUpdate;
	private DateTime _lastDraw;
	
	public event RenderLoopEventHandler Update;
	public event RenderLoopEventHandler Draw;
	
	/// <summary>
	/// Both intervals are in milliseconds; a draw interval of 0 draws every frame.
	/// </summary>
	public RenderLoop(int updateInterval, int drawInterval){
		_updateTimer.Interval=TimeSpan.FromMilliseconds(updateInterval);
		_drawInterval=TimeSpan.FromMilliseconds(drawInterval);
	}
	
	public void Initialize(){
		_lastUpdate=DateTime.Now;
		_lastDraw=_lastUpdate;
		_updateTimer.Tick+=this.UpdateTimer_Tick;
		_updateTimer.Start();
		CompositionTarget.Rendering+=this.CompositionTarget_Rendering;
	}
	
	private void UpdateTimer_Tick( object sender, EventArgs e ){
		DateTime now=DateTime.Now;
		TimeSpan elapsedTime=now - _lastUpdate;
		_lastUpdate=now;
		if( Update!=null ){
			Update(elapsedTime);
		}
	}
	
	private void CompositionTarget_Rendering( object sender, EventArgs e ){
		DateTime now=DateTime.Now;
		TimeSpan elapsedTime=now - _lastDraw;
		if( elapsedTime < _drawInterval ){
			return;
		}
		_lastDraw=now;
		if( Draw!=null ){
			Draw(elapsedTime);
		}
	}
}
} // End namespace VelreVio.AirHockey.RenderSystem

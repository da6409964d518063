/*
 * Fits this camera's viewport to the ratio in aspect by adding bars top and bottom or at the
 * sides, then shifts and shrinks the rect by offset.
 */
using UnityEngine;

public class CameraLetterbox:MonoBehaviour {
    public Vector2 aspect;
    public Rect offset;
    public bool RunAtOnce;
    
    void Start(){
        SetCamera();
        // RunAtOnce removes the component after the first fit, so Update stops refitting every
        // frame.
        if(RunAtOnce){
            Destroy(this);
        }
    }
    void Update(){
        SetCamera();
    }
    
    void SetCamera(){
        float wantedAspectRatio =aspect.x / aspect.y;
        float windowaspect =(float)Screen.width / Screen.height;
        // Example: aspect 16:9 on a 4:3 window gives 1.333/1.778 = 0.75, so the height becomes
        // 0.75 and y becomes 0.125.
        float scaleheight =windowaspect / wantedAspectRatio;
 
        // if scaled height is less than current height, add letterbox
        if (scaleheight<1.0f) {		
            Rect rect =camera.rect;
            rect.width =1.0f - this.offset.width;
            rect.height =scaleheight - this.offset.height;
            rect.x =0 + this.offset.x;
            rect.y = ((1.0f - scaleheight)/2.0f) + this.offset.y;
            camera.rect =rect;
        } else { 
            // add pillarbox
            float scalewidth = 1.0f / scaleheight;
            Rect rect =camera.rect;
            rect.width =scalewidth - this.offset.width;
            rect.height = 1.0f - this.offset.height;
            rect.x = ((1.0f - scalewidth)/2.0f) + this.offset.x;
            rect.y =0 + this.offset.y;
            camera.rect =rect;
        }
    }
}

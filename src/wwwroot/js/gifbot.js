// The client's own browser functions: dragging the placement visual and the volume tests.

// The drag moves the visual by a CSS translate on top of the top/left that the component renders,
// so a redraw can drop it and show the component's own values again.
function GetDragOffset(element) {
   var parts = (element.style.translate || "0px 0px").split(" ");
   return [parseFloat(parts[0]) || 0, parseFloat(parts[1]) || 0];
}

function SetupDrag(elementId, containerId, contain) {
   var element = document.getElementById(elementId);
   var container = document.getElementById(containerId);
   if (!element || !container) {
      return;
   }

   element.onpointerdown = function (down) {
      var offset = GetDragOffset(element);
      var startX = down.clientX - offset[0];
      var startY = down.clientY - offset[1];
      element.setPointerCapture(down.pointerId);
      element.onpointermove = function (move) {
         var x = move.clientX - startX;
         var y = move.clientY - startY;
         if (contain) {
            x = Math.min(Math.max(x, -element.offsetLeft), container.clientWidth - element.offsetWidth - element.offsetLeft);
            y = Math.min(Math.max(y, -element.offsetTop), container.clientHeight - element.offsetHeight - element.offsetTop);
         }
         element.style.translate = x + "px " + y + "px";
      };
      element.onpointerup = function () {
         element.onpointermove = null;
      };
   };
}

function SetupElementDrag(elementId, containerId, scalar, visualType) {
   SetupDrag(elementId, containerId, true);
}

function SetupElementDragWithNoContainment(elementId, containerId, scalar, visualType) {
   SetupDrag(elementId, containerId, false);
}

function GetElementTop(elementId) {
   var element = document.getElementById(elementId);
   return (parseFloat(element.style.top || "0") + GetDragOffset(element)[1]) + "px";
}

function GetElementLeft(elementId) {
   var element = document.getElementById(elementId);
   return (parseFloat(element.style.left || "0") + GetDragOffset(element)[0]) + "px";
}

function ClearElementDrag(elementId) {
   document.getElementById(elementId).style.translate = "";
}

// Once the component has re-rendered, drops the drag so the visual shows the component's new
// values, then tells the server where it now sits, in real (unscaled) pixels.
function ForceUpdateDisplay(elementId, scalar, visualType) {
   setTimeout(function () {
      ClearElementDrag(elementId);
      var top = Math.round(parseFloat(GetElementTop(elementId)) / scalar);
      var left = Math.round(parseFloat(GetElementLeft(elementId)) / scalar);
      fetch("utility/updatevisual?visualType=" + visualType + "&top=" + top + "&left=" + left + "&scalar=" + scalar + "&updateclient=true");
   }, 50);
}

function TestAudioVolume(url, volume) {
   var audio = new Audio(url);
   audio.volume = volume / 100;
   audio.play();
}

function TestVideoVolume(elementId, url, volume) {
   var video = document.getElementById(elementId);
   video.src = url;
   video.volume = volume / 100;
   video.play();
}

function StopTestVideoVolume(elementId) {
   var video = document.getElementById(elementId);
   video.pause();
   video.currentTime = 0;
}
